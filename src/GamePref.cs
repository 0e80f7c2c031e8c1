using UnityEngine;

/// <summary>
/// The saved coin balance.
/// </summary>
public static class GamePref {
    private static string coinKey = "Coin";
    public static int getCoin() {
        return PlayerPrefs.GetInt(coinKey, 0);
    }
    /// <summary>
    /// A negative number spends coins.
    /// </summary>
    public static void addCoin(int number) {
        PlayerPrefs.SetInt(coinKey, getCoin() + number);
        PlayerPrefs.Save();
    }
}
