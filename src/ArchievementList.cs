using UnityEngine;

/// <summary>
/// Counts the coin purchases toward the buy-coins achievement.
/// </summary>
public class ArchievementList {
    public static ArchievementList instance = new ArchievementList();
    private static string buyCoinsKey = "BuyCoinsAchievement";
    public void addBuyCoinsAchievement(int number) {
        PlayerPrefs.SetInt(buyCoinsKey, PlayerPrefs.GetInt(buyCoinsKey, 0) + number);
        PlayerPrefs.Save();
    }
}
