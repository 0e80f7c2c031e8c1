/*
 * Xunit tests that drive the shop through the GameTest helpers and check the resulting state. Load
 * seeds saved prefs, Run replays tap and wait commands, and the checks read UI text and
 * visibility, coin prefs and the captured output log. ShopTests covers weapon cards and coin
 * packs, and ShopScreenTests covers opening, switching tabs and closing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void WeaponCardsShowTheWeaponAndScrollTheEquippedOneIntoView()
    {
        // The card at index 2 is the one the later checks expect to be equipped, since it is the
        // one with ActiveMark shown.
        Load(("WP.tStickmanKnife", 1), ("WP.a", 2));
        Run("tap Shop show 1", "wait 0.1");
        Assert.Equal("Axe", TextOf(Cards + "Weapon1/Name"));
        Assert.Equal("img_StickmanAxe", Find(Cards + "Weapon1/Locked/Image").GetComponent<Image>().sprite.name);
        // The cost text is compared exactly, trailing spaces included.
        Assert.Equal("30000   ", TextOf(Cards + "Weapon1/Locked/Buy/Cost"));
        Assert.Equal(0.5f, Find(Cards + "Weapon1/Info/Damage/Value/Image").GetComponent<Image>().fillAmount);
        Assert.Equal("0.35s", TextOf(Cards + "Weapon1/Info/Delay/Value"));
        Assert.Equal("x2 <color=#73d0de>Damage</color>", TextOf(Cards + "Weapon1/Info/Power/Value"));
        Assert.True(Shown(Cards + "Weapon1/Locked"));
        Assert.False(Shown(Cards + "Weapon1/Enabled"));
        Assert.True(Shown(Cards + "Weapon0/Enabled/ActiveButton"));
        Assert.False(Shown(Cards + "Weapon0/Enabled/ActiveMark"));
        Assert.True(Shown(Cards + "Weapon2/Enabled/ActiveMark"));
        Assert.True(Shown(Cards + "Weapon2/Enabled/Using Button"));
        // An x of about zero means the equipped card, not the first card, was scrolled into view.
        Assert.InRange(Find(Cards + "Weapon2").position.x, -0.01f, 0.01f);
    }

    [Fact]
    public void BuyingAWeaponTakesTheCoinsAndEquipsItAndTooFewCoinsShakeTheBar()
    {
        Load(("Coin", 50000));
        Run("tap Shop show 1", "tap " + Cards + "Weapon3 buyButtonClicked", "wait 1");
        // 50000 minus 44000 gives a price of 6000 for the Weapon3 card, which is logged as Tennis.
        Assert.Equal(44000, GamePref.getCoin());
        Assert.Equal("44000", TextOf("CoinBar"));
        Assert.True(Shown(Cards + "Weapon3/Enabled/ActiveMark"));
        Assert.True(Shown(Cards + "Weapon0/Enabled/ActiveButton"));
        Assert.Contains("analytics: waeponshop weaponname=Tennis", output.ToString());
        Assert.Contains("sound: mua vat pham", output.ToString());
        Assert.True(Find("Shop").GetComponent<ShopCoinController>().changedWeapon);

        // There are now too few coins, so the coins stay at 44000, card 5 stays locked and weapon
        // 3 stays equipped.
        Run("tap " + Cards + "Weapon5 buyButtonClicked");
        Assert.Equal(44000, GamePref.getCoin());
        Assert.True(Shown(Cards + "Weapon5/Locked"));
        Assert.True(WeaponPref.weapons[3].isActive());
        // The iTween on CoinBar is the shake, and it is removed again after one second.
        Assert.NotNull(Find("CoinBar").GetComponent<iTween>());
        Run("wait 1");
        Assert.Null(Find("CoinBar").GetComponent<iTween>());
    }

    [Fact]
    public void AnOwnedWeaponIsEquipped()
    {
        Load(("WP.tStickmanAxe", 1));
        Run("tap Shop show 1", "tap " + Cards + "Weapon1 activeButtonClicked");
        Assert.True(WeaponPref.weapons[1].isActive());
        Assert.True(Shown(Cards + "Weapon1/Enabled/ActiveMark"));
        Assert.True(Shown(Cards + "Weapon0/Enabled/ActiveButton"));
        Assert.True(Find("Shop").GetComponent<ShopCoinController>().changedWeapon);
    }

    [Fact]
    public void AWeaponIsTriedOnlyAfterTheVideoIsWatched()
    {
        // Without Ads.videoWatched the trial tap leaves the Shop scene active; after it is set,
        // the Trial scene loads with the tapped id 4.
        Run("tap Shop show 1", "tap " + Cards + "Weapon4 trialButtonClicked");
        Assert.Equal("Shop", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Ads.videoWatched = true;
        Run("tap " + Cards + "Weapon4 trialButtonClicked");
        Assert.Equal("Trial", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(4, SceneManager.trialWeaponId);
    }

    [Fact]
    public void CoinPacksShowTheirBonusPriceAndBadgesAndAServerTableRelabelsThem()
    {
        Run("tap Shop show 0");
        Assert.Equal("11000<color=#02FE2BFF><size=20>+11000</size></color>", TextOf(Packs + "Pack1/Preview/NumberOfCoin"));
        Assert.Equal("2.99 $", TextOf(Packs + "Pack1/Preview/Cost"));
        Assert.True(Shown(Packs + "Pack1/Preview/Most Popular"));
        Assert.True(Shown(Packs + "Pack7/Preview/Best Price"));
        Assert.False(Shown(Packs + "Pack0/Preview/Best Price"));
        Assert.True(Shown(Packs + "Pack0/Preview/Buyfirsttime"));

        // Marking pack 1 as bought makes it show the table's freecoin bonus at size 25. Pack 0
        // still shows its first-buy bonus at size 20, equal to its own coin count: 3500 plus 1000
        // gives +4500.
        ShopCoinFirstBuyController.setIDHadBought(1);
        var table = ShopCoinPref.getCoinsInformation();
        foreach (var item in table.items) { item.coin += 1000; item.freecoin = 100; item.price = "1.00"; }
        try
        {
            // Pushing the edited table relabels the visible packs and saves it, so the next read
            // returns coin 4500 for pack 0.
            GlobalCoinFunction.returnshopcoinValue(table);
            Assert.Equal("4500<color=#02FE2BFF><size=20>+4500</size></color>", TextOf(Packs + "Pack0/Preview/NumberOfCoin"));
            Assert.Equal("12000<color=#02FE2BFF><size=25>+100</size></color>", TextOf(Packs + "Pack1/Preview/NumberOfCoin"));
            Assert.Equal("1.00 $", TextOf(Packs + "Pack1/Preview/Cost"));
            Assert.Equal(4500, ShopCoinPref.getCoinsInformation().items[0].coin);
        }
        finally
        {
            // Clearing the prefs and re-applying the table read afterwards undoes the edited
            // labels, so later tests do not see them.
            PlayerPrefs.DeleteAll();
            GlobalCoinFunction.returnshopcoinValue(ShopCoinPref.getCoinsInformation());
        }
    }

    [Fact]
    public void TheCoinTableComesFromTheSavedJsonElseTheDefault()
    {
        // An empty saved string falls back to the default table of eight packs.
        PlayerPrefs.SetString("CoinInformation", "");
        Assert.Equal(new[] { 3500, 11000, 19000, 28000, 40000, 90000, 150000, 210000 }, ShopCoinPref.getCoinsInformation().items.Select(i => i.coin));
        PlayerPrefs.SetString("CoinInformation", "{\"BestPriceIndex\":0,\"MostPopularIndex\":0,\"items\":[{\"coin\":5,\"freecoin\":1,\"price\":\"9\"}]}");
        Assert.Equal(5, ShopCoinPref.getCoinsInformation().items.Single().coin);
    }

    [Fact]
    public void ACoinPackIsBoughtOnlyWhenPaidAndTheFirstBuyBonusIsGivenOnce()
    {
        // Store.pays starts false, so the purchase is logged as unpaid and no coins are added.
        Run("tap Shop show 0", "tap Shop TouchButton " + Packs + "Pack2");
        Assert.Equal(0, GamePref.getCoin());
        Assert.Contains("store: product 2 unpaid", output.ToString());

        Store.pays = true;
        Run("tap Shop TouchButton " + Packs + "Pack2");
        // A first purchase of pack 2 adds 19000 plus an equal first-buy bonus, giving 38000. It
        // also marks the id as bought, which hides the badge and drops the bonus from the label.
        Assert.Equal(38000, GamePref.getCoin());
        Assert.True(ShopCoinFirstBuyController.isIDHadBought(2));
        Assert.False(Shown(Packs + "Pack2/Preview/Buyfirsttime"));
        Assert.Equal("19000", TextOf(Packs + "Pack2/Preview/NumberOfCoin"));
        Assert.Contains("sound: buy coin", output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("BuyCoinsAchievement", 0));
        // The last child of Shop is the spawned coin that flies toward the coin bar.
        var coin = Find("Shop").GetChild(Find("Shop").childCount - 1);
        Assert.True(coin.gameObject.activeSelf);
        Assert.NotNull(coin.GetComponent<CollectedCoinController>());
        Run("wait 1");
        Assert.InRange(coin.position.y, 50, 250);
        Run("wait 1.5");
        // A Unity object compares equal to null once it has been destroyed, so this checks the
        // coin removed itself within 2.5 seconds.
        Assert.True(coin == null);
        Assert.Equal("38000", TextOf("CoinBar"));

        Run("tap Shop TouchButton " + Packs + "Pack2");
        // A repeat purchase adds only the 19000 base: 38000 plus 19000 gives 57000.
        Assert.Equal(57000, GamePref.getCoin());
    }
}

public class ShopScreenTests : GameTest
{
    [Fact]
    public void TheShopOpensSwitchesAndClosesAndHidesTheBannerWhileOpen()
    {
        // Opening on tab 1 shows the weapon panel, disables its own tab button and hides the
        // banner.
        Run("tap Shop show 1");
        Assert.True(Shown("Shop/Panels/ShopWeaponPanel"));
        Assert.False(Shown("Shop/Panels/ShopCoinPanel"));
        Assert.False(Find("Shop/Tabs/WeaponTab").GetComponent<Button>().interactable);
        Assert.False(Ads.bannerShown);
        Run("tap Shop switchTab 0");
        Assert.True(Shown("Shop/Panels/ShopCoinPanel"));
        Assert.True(Find("Shop/Tabs/WeaponTab").GetComponent<Button>().interactable);
        // A close tapped right after opening is ignored; the same tap after 0.5 seconds closes the
        // shop and shows the banner again.
        Run("tap Shop close");
        Assert.True(Shown("Shop"));
        Run("wait 0.5", "tap Shop close");
        Assert.False(Shown("Shop"));
        Assert.True(Ads.bannerShown);
    }

    [Fact]
    public void ClosingAfterAWeaponChangeReloadsTheSceneAndRemovedAdsKeepTheBanner()
    {
        // With RemoveAds saved, opening the shop leaves the banner flag as it was.
        Load(("WP.tStickmanAxe", 1), ("RemoveAds", 1));
        Ads.bannerShown = true;
        var shop = Find("Shop");
        Run("tap Shop show 1");
        Assert.True(Ads.bannerShown);
        Run("tap " + Cards + "Weapon1 activeButtonClicked", "wait 0.5", "tap Shop close");
        // After a weapon change, closing destroys the old Shop object, and a new one is found
        // afterwards.
        Assert.True(shop == null);
        Assert.NotSame(shop, Find("Shop"));
        // Splitting on the marker gives four pieces, so "scene: Shop" must appear exactly three
        // times in the output.
        Assert.Equal(2, output.ToString().Split("scene: Shop").Length - 2);
    }
}
