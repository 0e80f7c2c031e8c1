using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty saved game and a new scene built by the host.</summary>
public abstract class GameTest
{
    protected const string Cards = "Shop/Panels/ShopWeaponPanel/ScrollView/Content/";
    protected const string Packs = "Shop/Panels/ShopCoinPanel/Content/";
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Store.pays = false;
        Ads.videoWatched = false;
        OnlineLoginUIController.successInfo = null;
        Host.Start();
    }

    /// <summary>Saves the values, then loads the scene again so that it starts from them.</summary>
    protected static void Load(params (string key, int value)[] prefs)
    {
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Host.Start();
    }

    protected void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            int before = output.ToString().Length;
            Host.Run(line);
            Assert.DoesNotContain("error:", output.ToString().Substring(before));
        }
    }

    protected static Transform Find(string path) => Host.Find(path);
    protected static string TextOf(string path) => Find(path).GetComponent<Text>().text;
    protected static bool Shown(string path) => Find(path).gameObject.activeInHierarchy;
}
