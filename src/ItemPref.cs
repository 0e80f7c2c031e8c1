using UnityEngine;

/// <summary>
/// Saved counts of the match items, 0 when nothing is saved.
/// </summary>
public static class ItemPref {
    public static int getHealthItem() {
        return PlayerPrefs.GetInt("HealthItem", 0);
    }
    public static int getSuperDamageItem() {
        return PlayerPrefs.GetInt("SuperDamageItem", 0);
    }
    public static int getShieldItem() {
        return PlayerPrefs.GetInt("ShieldItem", 0);
    }
    public static int getFreezeItem() {
        return PlayerPrefs.GetInt("FreezeItem", 0);
    }
}
