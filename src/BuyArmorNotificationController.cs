using System;
using UnityEngine;

/// <summary>
/// The armor offer: on while its saved end time (Unix seconds) lies ahead.
/// </summary>
public class BuyArmorNotificationController: MonoBehaviour {
    private static BuyArmorNotificationController i;
    public GameObject notification;
    void Awake() {
        i = this;
    }
    public static bool isSaleNotification() {
        return PlayerPrefs.GetInt("ArmorSaleEndTime", 0) > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
    public static void ShowSaleNotification() {
        i.notification.SetActive(true);
    }
}
