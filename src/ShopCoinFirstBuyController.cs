/*
 * Records for each pack index whether its first purchase happened, as the PlayerPrefs key
 * "firstbuy" plus the index, set to 1. Shows the first-time badge on every unbought pack.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShopCoinFirstBuyController: MonoBehaviour{
    static string shopcoinFirstBuyKey = "firstbuy";
    void Awake(){
        UpdateView();
    }
    public void UpdateView() {
        Transform content = transform.Find("Panels/ShopCoinPanel/Content");
        // The child order of Content must match the pack indices used by ShopCoinController.
        for (int i = 0; i < content.childCount; i++) {
            Transform tr = content.GetChild(i).Find("Preview/Buyfirsttime");
            if (isIDHadBought(i)) {
                tr.gameObject.SetActive(false);
            }else {
                tr.gameObject.SetActive(true);
            }
        }
    }

    public static void setIDHadBought(int id) {
        PlayerPrefs.SetInt(shopcoinFirstBuyKey + id, 1);
        PlayerPrefs.Save();
    }
    public static bool isIDHadBought(int id) {
        return PlayerPrefs.GetInt(shopcoinFirstBuyKey + id, 0) == 1;
    }
}
