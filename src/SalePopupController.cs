using System;
using UnityEngine;

/// <summary>
/// Today's sale: on while its saved end time (Unix seconds) lies ahead.
/// </summary>
public class SalePopupController: MonoBehaviour {
    private static SalePopupController i;
    public GameObject popup;
    void Awake() {
        i = this;
    }
    public static bool isHasSale() {
        return PlayerPrefs.GetInt("SaleEndTime", 0) > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
    public static void showSalePopup(bool isAuto) {
        i.popup.SetActive(true);
    }
}
