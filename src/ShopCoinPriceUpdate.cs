/*
 * Fills each pack's coin count, price and best-price and most-popular badges from the ShopCoinPref
 * table. It also subscribes one closure per pack to onCoinValueChanged, so the labels are redone
 * when that table is replaced. Calls come from Start and from ShopCoinController after a purchase.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShopCoinPriceUpdate: MonoBehaviour {
    public Transform items;
    // The refresh listeners added by the last UpdatePrice call.
    private System.Action refreshLabels;
    void Start() {
        UpdatePrice();
    }
    public void UpdatePrice() {
        // The combined delegate from the last call is removed first, so there is one listener per
        // pack however often this runs.
        ShopCoinPref.onCoinValueChanged -= refreshLabels;
        refreshLabels = null;
        for(int i = 0; i < items.childCount; i++) {
            Transform tr = items.GetChild(i);
            int index = tr.GetSiblingIndex();
            // Each child's sibling index must be a valid index into the table.
            GlobalCoinFunction.ShopCoinItem ShopCoinItem = ShopCoinPref.coinsInformation.items[index];

            Text coin = tr.Find("Preview/NumberOfCoin").GetComponentInChildren<Text>();
            Text price = tr.Find("Preview/Cost").GetComponent<Text>();
            tr.Find("Preview/Best Price").gameObject.SetActive(ShopCoinPref.coinsInformation.BestPriceIndex == index);
            tr.Find("Preview/Most Popular").gameObject.SetActive(ShopCoinPref.coinsInformation.MostPopularIndex == index);

            int numberOfCoin = ShopCoinItem.coin;
            int numberFreeCoin = ShopCoinItem.freecoin;
            if (!ShopCoinFirstBuyController.isIDHadBought(index)) {
                numberFreeCoin = numberOfCoin;
            }


            // Before a pack's first buy, the bonus equals the coin count and shows in the smaller
            // size; for example, 11000 shows as 11000+11000. A smaller saved bonus shows at size
            // 25, and no bonus shows the plain count.
            if(numberFreeCoin > 0) {
                if(numberFreeCoin < numberOfCoin) {
                    coin.text = numberOfCoin + "<color=#02FE2BFF><size=25>+"+ numberFreeCoin + "</size></color>";
                }else {
                    coin.text = numberOfCoin + "<color=#02FE2BFF><size=20>+" + numberFreeCoin + "</size></color>";
                }
            }else {
                coin.text = numberOfCoin.ToString();
            }
            // Price strings come from the table as they are, followed by a dollar sign.
            price.text = ShopCoinItem.price + " $";
            // Each call replaces the listeners of the last one; the null checks skip labels whose
            // objects were destroyed.
            refreshLabels += () =>{
               
                if(this != null && coin != null && price != null) {
                    // The labels are read again from the new table, with the same first-buy rule.
                    ShopCoinItem = ShopCoinPref.coinsInformation.items[index];
                    numberOfCoin = ShopCoinItem.coin;
                    numberFreeCoin = ShopCoinItem.freecoin;
                    if (!ShopCoinFirstBuyController.isIDHadBought(index)) {
                        numberFreeCoin = numberOfCoin;
                    }
                    if (numberFreeCoin > 0) {
                        if (numberFreeCoin < numberOfCoin) {
                            coin.text = numberOfCoin + "<color=#02FE2BFF><size=25>+" + numberFreeCoin + "</size></color>";
                        } else {
                            coin.text = numberOfCoin + "<color=#02FE2BFF><size=20>+" + numberFreeCoin + "</size></color>";
                        }
                    } else {
                        coin.text = numberOfCoin.ToString();
                    }
                    price.text = ShopCoinItem.price + " $";
                }
            };
        }
        // All closures are added as one delegate so the next call can remove the whole set at
        // once.
        ShopCoinPref.onCoinValueChanged += refreshLabels;
    }
}
