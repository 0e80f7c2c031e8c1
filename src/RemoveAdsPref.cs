/*
 * Ads count as removed only when the saved RemoveAds value is exactly 1.
 */
using UnityEngine;

public static class RemoveAdsPref {
    public static bool IsAdRemoved() {
        return PlayerPrefs.GetInt("RemoveAds", 0) == 1;
    }
}
