/*
 * Hands shop data to callers through callbacks. The coin, package and armor requests only save the
 * caller's callback in a public static field, replacing any earlier one, and return without
 * calling it. The diamond and chest requests call back at once, synchronously, with fixed tables
 * built anew on each call. The nested classes are the serializable records these callbacks carry.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public static class GlobalCoinFunction
{
    /// <summary>
    /// Each field holds one delegate; a second request overwrites the first rather than adding a
    /// listener.
    /// </summary>
    public static System.Action<ShopCoinInformation> returnshopcoinValue;
    public static System.Action<float[]> returnfloatValue;
    public static System.Action<ArmorInformation[]> returnValuearmorvalue;

    public static void requestShopCoinValue(System.Action<ShopCoinInformation> returnValue)
    {
        returnshopcoinValue = returnValue;
    }

    public static void requestShopPackageValue(System.Action<float[]> returnValue)
    {
        returnfloatValue = returnValue;
    }

    public static void requestShopArmorValue (System.Action< ArmorInformation[]> returnValue)
    {
        returnValuearmorvalue = returnValue;
    }

    public static void requestShopDiamondValue(Action<ShopDiamondInformation> returnValue)
    {
        // The callback runs before this method returns; a null callback throws
        // NullReferenceException here, while the storing requests accept null.
        returnValue(new ShopDiamondInformation
        {
            items = new DiamondItem[]
            {
                new DiamondItem{Diamond = 200, FreeDiamond = 0, IAP = "1.99"},
                new DiamondItem{Diamond = 500, FreeDiamond = 25, IAP = "4.99"},
                new DiamondItem{Diamond = 1000, FreeDiamond = 100, IAP = "9.99"},
                new DiamondItem{Diamond = 2500, FreeDiamond = 375, IAP = "25.99"},
                new DiamondItem{Diamond = 10000, FreeDiamond = 2000, IAP = "94.99"}
            }
        });
    }

    public static void requestChestValue(System.Action<ChestItem[]> returnValue)
    {
        // Each call builds a new array, so a caller that edits it leaves later calls unchanged.
        returnValue(new ChestItem[]
        {
            new ChestItem{Coin = 1000, ArmorPercentage = 20f, DiamondPrice = 100},
            new ChestItem{Coin = 2500, ArmorPercentage = 40f, DiamondPrice = 200},
            new ChestItem{Coin = 4000, ArmorPercentage = 60f, DiamondPrice = 300}
        });
    }
    [System.Serializable]
    public class ShopCoinInformation
    {
        public int BestPriceIndex;
        public int MostPopularIndex;
        public ShopCoinItem[] items;
    }

    [System.Serializable]
    public class ShopCoinItem
    {
        public int coin, freecoin;
        public string price;
    }

    [System.Serializable]
    public class ArmorInformation
    {
        public int Coin, DiamondPrice, VideoView;
        public string IAP;
        public float IAPSale;
    }

    [System.Serializable]
    public class ChestItem
    {
        public int Coin;
        public float ArmorPercentage;
        public int DiamondPrice;
    }

    [System.Serializable]
    public class ShopDiamondInformation
    {
        public DiamondItem[] items;
    }

    [System.Serializable]
    public class DiamondItem
    {
        public int Diamond;
        public int FreeDiamond;
        /// <summary>
        /// The price is kept as text, such as "1.99", not as a number.
        /// </summary>
        public string IAP;
    }
}
