/*
 * Keeps a sale button only while a sale popup or sale notification is available, and each click
 * opens whichever one exists.
 */
using UnityEngine;

public class TodaySaleButtonController : MonoBehaviour {

  static int count = 0;

  private void Awake() {
  }

  private void OnEnable() {
    if (!SalePopupController.isHasSale() && !BuyArmorNotificationController.isSaleNotification()) {
      Destroy(gameObject);
    }
  }

  public void buttonClicked() {
    bool hasSale = SalePopupController.isHasSale();
    bool hasSaleNotification = BuyArmorNotificationController.isSaleNotification();
    if (hasSale && hasSaleNotification) {
      // With both available, the static count alternates clicks: even counts open the popup, odd
      // counts the notification; every instance shares this count.
      if (count % 2 == 0) {
        SalePopupController.showSalePopup(false);
      } else {
        BuyArmorNotificationController.ShowSaleNotification();
      }
    } else if (hasSale) {
      SalePopupController.showSalePopup(false);
    } else if (hasSaleNotification) {
      BuyArmorNotificationController.ShowSaleNotification();
    }
    count++;
  }
}
