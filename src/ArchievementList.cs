using UnityEngine;

/// <summary>
/// Counts the coin purchases toward the buy-coins achievement.
/// </summary>
public class ArchievementList {
    public static ArchievementList instance = new ArchievementList();
    private static string buyCoinsKey = "BuyCoinsAchievement";
    public int buyCoinsGoal = 1;
    /// <summary>
    /// True when this call completes the achievement.
    /// </summary>
    public bool addBuyCoinsAchievement(int number) {
        int count = PlayerPrefs.GetInt(buyCoinsKey, 0);
        PlayerPrefs.SetInt(buyCoinsKey, count + number);
        PlayerPrefs.Save();
        return count < buyCoinsGoal && count + number >= buyCoinsGoal;
    }
}
