/*
 * Holds the coin pack table. The first read takes the saved copy or a built-in table, then asks
 * GlobalCoinFunction.requestShopCoinValue for a new one. The reply replaces the table, saves it
 * and announces it through onCoinValueChanged.
 */
using UnityEngine;

public static class ShopCoinPref {
    private static string coinInformationKey = "CoinInformation";
    private static GlobalCoinFunction.ShopCoinInformation _coinsInformation;
    /// <summary>
    /// Starts with an empty handler so it can be invoked with no subscribers.
    /// </summary>
    public static System.Action onCoinValueChanged = () => {
        
    };
    public static GlobalCoinFunction.ShopCoinInformation coinsInformation {
        get {
            // getCoinsInformation never returns null, so the request is only sent on the first
            // read. Until the reply arrives, callers get the saved or built-in table.
            if (_coinsInformation == null) {
                _coinsInformation = getCoinsInformation();
                GlobalCoinFunction.requestShopCoinValue((info) =>{
                    _coinsInformation = info;
                    setCoinInformation(info);
                    onCoinValueChanged(); 
                });
            }
            return _coinsInformation;
        }
    }
    public static GlobalCoinFunction.ShopCoinInformation getCoinsInformation() {
        GlobalCoinFunction.ShopCoinInformation info = JsonUtility.FromJson<GlobalCoinFunction.ShopCoinInformation>(PlayerPrefs.GetString(coinInformationKey));
        // When the saved data yields no table or no item list, eight packs are used, with index 7
        // marked best price and index 1 most popular. This default is not saved here.
        if (info == null || info.items == null) {
            info = new GlobalCoinFunction.ShopCoinInformation{
                BestPriceIndex = 7,
                MostPopularIndex = 1,
                items = new GlobalCoinFunction.ShopCoinItem[] {
                    new GlobalCoinFunction.ShopCoinItem { coin = 3500,freecoin = 0 , price = "0.99" },
                    new GlobalCoinFunction.ShopCoinItem { coin = 11000,freecoin = 0 , price = "2.99" },
                    new GlobalCoinFunction.ShopCoinItem { coin = 19000,freecoin = 0 , price = "4.99" },
                    new GlobalCoinFunction.ShopCoinItem { coin = 28000,freecoin = 0 , price = "6.99" },
                    new GlobalCoinFunction.ShopCoinItem { coin = 40000,freecoin = 0 , price = "9.99" },
                    new GlobalCoinFunction.ShopCoinItem { coin = 90000,freecoin = 0 , price = "19.99" },
                    new GlobalCoinFunction.ShopCoinItem { coin = 150000,freecoin = 0 , price = "29.99" },
                    new GlobalCoinFunction.ShopCoinItem { coin = 210000,freecoin = 0 , price = "39.99" }
                }
            };
           
        }
        return info;
    }
    public static void setCoinInformation(GlobalCoinFunction.ShopCoinInformation information) {
        // The table is stored as JSON under one key and read back by getCoinsInformation.
        PlayerPrefs.SetString(coinInformationKey, JsonUtility.ToJson(information));
        PlayerPrefs.Save();
    }
}
