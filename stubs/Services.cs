// Stand-ins for outside code and services that cannot be had here: Firebase Analytics (prints
// the event), iTween (the coin bar shake), the socket plug-in's online counts (filled by the game
// server, which is not rebuilt), the store and the ad service.
using System;
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, string parameterValue) =>
            Console.WriteLine($"analytics: {name} {parameterName}={parameterValue}");
    }
}

namespace socketplugin
{
    public static class ShareNetWork
    {
        public static int timesmodenumberonline;
        public static int survalmodenumberonline;
    }
}

/// <summary>Moves its object back and forth for half a second, puts it back and removes itself.</summary>
public class iTween : MonoBehaviour
{
    Vector3 home;
    float time;

    void Awake() { home = transform.localPosition; }

    void Update()
    {
        time += Time.unscaledDeltaTime;
        transform.localPosition = home + new Vector3(MathF.Sin(time * 60) * 10, 0, 0);
        if (time >= 0.5f)
        {
            transform.localPosition = home;
            Destroy(this);
        }
    }
}

/// <summary>The store: every purchase stays unpaid. Only a test's own call sets pays.</summary>
public static class Store
{
    public static bool pays;

    public static bool buy(int product)
    {
        Console.WriteLine($"store: product {product} " + (pays ? "paid" : "unpaid"));
        return pays;
    }
}

/// <summary>The ad service: records whether the banner shows. There is no rewarded video to
/// show, so it reports "not watched"; only a test's own call sets videoWatched.</summary>
public static class Ads
{
    public static bool bannerShown = true;
    public static bool videoWatched;

    public static void showBanner(bool show)
    {
        bannerShown = show;
        Console.WriteLine("ads: banner " + (show ? "shown" : "hidden"));
    }

    public static bool playRewardedVideo()
    {
        Console.WriteLine("ads: rewarded video " + (videoWatched ? "watched" : "not watched"));
        return videoWatched;
    }
}
