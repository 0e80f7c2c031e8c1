using System;
using UnityEngine.Events;

/// <summary>
/// Talks to the store and the ad service.
/// </summary>
public static class GlobalFunction {
    /// <summary>
    /// Invokes onSuccess once the store reports the pack paid.
    /// </summary>
    public static void purchase(int pack, UnityEvent onSuccess) {
        if (Store.buy(pack)) {
            onSuccess.Invoke();
        }
    }
    public static void showAds(bool show) {
        Ads.showBanner(show);
    }
    public static void itemVideoRewardAds(Action onShown, Action<bool> onDone) {
        bool watched = Ads.playRewardedVideo();
        if (watched) {
            onShown();
        }
        onDone(watched);
    }
}
