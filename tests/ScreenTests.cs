/*
 * Checks the scene that the host builds: item counts, online mode buttons, guides, the sale
 * button, labels and the shop demos, each test starting from the empty saved game and new scene
 * that GameTest sets up. Load saves values and rebuilds the scene. Run sends host commands, such
 * as a tap that calls a named method on an object or a wait in seconds, and fails on any printed
 * error. Find, TextOf and Shown read objects back by path. Some tests call components or static
 * handlers directly to reach cases that commands cannot set up.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
    [Fact]
    public void ItemViewsShowTheCountOrThePriceAndAnUnknownTypeCountsZero()
    {
        // The item views read these saved counts when the rebuilt scene starts.
        Load(("HealthItem", 3), ("ShieldItem", 2));
        Assert.Equal("3", TextOf("Items/Health/Number"));
        Assert.False(Shown("Items/Health/PriceLayout"));
        // Freeze has no saved count, so it shows its price instead of a number.
        Assert.True(Shown("Items/Freeze/PriceLayout"));
        Assert.False(Shown("Items/Freeze/Number"));
        Assert.Equal("3", TextOf("Spin/Health"));

        var item = Find("Items/Shield").GetComponent<ItemNumberCountController>();
        // An unknown type counts as zero, so the price layout returns.
        item.type = "armor";
        item.UpdateNumberCount();
        Assert.True(Shown("Items/Shield/PriceLayout"));
        // Setting the type back brings the saved count of 2 back.
        item.type = "shield";
        item.UpdateNumberCount();
        Assert.Equal("2", TextOf("Items/Shield/Number"));
        var spin = Find("Spin/Shield").GetComponent<SpinItemViewController>();
        spin.type = "armor";
        spin.UpdateView();
        // The spin view writes "0" for an unknown type rather than showing a price.
        Assert.Equal("0", TextOf("Spin/Shield"));
    }

    [Fact]
    public void OnlineModesOpenTheBetViewAndShowPlayerCountsAfterSignIn()
    {
        // Countdown sets mode 1 and Survival sets mode 0, and either one swaps the mode panel for
        // the bet view.
        Run("tap OnlineMode Countdown");
        Assert.Equal(1, OnlineLoadingCommunicate.mode);
        Assert.True(Shown("BetView"));
        Assert.False(Shown("OnlineMode"));
        // GameTest clears successInfo, so before sign-in the count label stays empty.
        Run("tap OnlineMode show");
        Assert.Equal("", TextOf("OnlineMode/CountdownNumber"));
        Run("tap OnlineMode Survival");
        Assert.Equal(0, OnlineLoadingCommunicate.mode);

        // Any non-null successInfo counts as signed in, and the labels then read the two counts
        // set next.
        OnlineLoginUIController.successInfo = new object();
        socketplugin.ShareNetWork.timesmodenumberonline = 12;
        socketplugin.ShareNetWork.survalmodenumberonline = 7;
        Run("tap OnlineMode show");
        Assert.Equal("Online: 12", TextOf("OnlineMode/CountdownNumber"));
        Assert.Equal("Online: 7", TextOf("OnlineMode/SurvivalNumber"));
    }

    [Fact]
    public void TopPlayerRewardsComeFromTheTextsAndRewardFiles()
    {
        // Top 1 has an extra part after four spaces that Top 5 lacks.
        Assert.Equal("Top 1: 5000    + 1", TextOf("TopGuide/Top1"));
        Assert.Equal("Top 5: 500", TextOf("TopGuide/Top5"));
    }

    [Fact]
    public void ThePlayGuideShowsAndTheFirstTouchCompletesItOnce()
    {
        int completed = 0;
        Find("PlayGuide").GetComponent<PlayButtonGuideController>().onGuideCompleted.AddListener(() => completed++);
        Assert.True(Shown("PlayGuide/Guide"));
        // Two pointer-downs are sent, but completion is expected only once.
        Run("tap PlayGuide/PlayButton OnPointerDown", "tap PlayGuide/PlayButton OnPointerDown");
        Assert.Equal(1, completed);
        Assert.False(Shown("PlayGuide/Guide"));
    }

    [Fact]
    public void TodaysSaleAlternatesBothOffersShowsOneAloneAndRemovesItselfWithNone()
    {
        // With no sale end time saved, the button is gone, so Find throws.
        Assert.Throws<System.ArgumentException>(() => Find("TodaySale"));

        // One hour after the current UTC time, so the sale is still running.
        int end = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
        Load(("SaleEndTime", end));
        // With only the sale offer saved, every tap shows the sale popup and never the armor one.
        Run("tap TodaySale buttonClicked", "tap TodaySale buttonClicked");
        Assert.True(Shown("SalePopup/View"));
        Assert.False(Shown("ArmorPopup/View"));

        // Load only adds keys, so SaleEndTime is still saved and both offers are now running.
        Load(("ArmorSaleEndTime", end));
        Run("tap TodaySale buttonClicked");
        // Either offer may come first, but exactly one shows. The next tap shows the other, and
        // neither is closed in between.
        bool saleFirst = Shown("SalePopup/View");
        Assert.NotEqual(saleFirst, Shown("ArmorPopup/View"));
        Run("tap TodaySale buttonClicked");
        Assert.True(Shown("SalePopup/View") && Shown("ArmorPopup/View"));
    }

    [Fact]
    public void ALabelIsTranslatedOnceAndAnUnknownIdKeepsItsText()
    {
        // The scene's label is already translated, and its UITextLanguageUpdate component is gone.
        Assert.Equal("Online:", TextOf("Label"));
        Assert.Null(Find("Label").GetComponent<UITextLanguageUpdate>());

        // It is created inactive so that the Text and textID are both set before it becomes
        // active.
        var label = new GameObject("Other");
        label.SetActive(false);
        label.AddComponent<Text>().text = "kept";
        label.AddComponent<UITextLanguageUpdate>().textID = "NoSuchText";
        label.SetActive(true);
        Assert.Equal("kept", label.GetComponent<Text>().text);
    }

    [Fact]
    public void ACountingLabelCountsToTheValueOverTheDurationAfterTheDelay()
    {
        // The test expects 1000 reached over 1 second, starting after 0.5 seconds.
        Find("CoinBar").GetComponent<TextValueCountTo>().newValueTo(1000, 1, 0.5f);
        Run("wait 0.4");
        // At 0.4 s the delay has not yet ended.
        Assert.Equal("0", TextOf("CoinBar"));
        Run("wait 0.6");
        // At 1.0 s the count is partway.
        Assert.InRange(int.Parse(TextOf("CoinBar")), 1, 999);
        Run("wait 0.6");
        // At 1.6 s it is past the 1.5 s end, so it shows the exact value.
        Assert.Equal("1000", TextOf("CoinBar"));
    }

    [Fact]
    public void AFieldCloneCopiesByPathOnAwakeAndRemovesItself()
    {
        var first = Find("Demos/Character").GetComponent<ShopCharacterAnimationImageController>();
        var second = Find("Demos/Character2").GetComponent<ShopCharacterAnimationImageController>();
        // The clone has copied SkillDelayTime.y, and it shares the Skeleton instance rather than a
        // copy.
        Assert.Equal(2f, second.SkillDelayTime.y);
        Assert.Same(first.SkeletonGraphic.Skeleton, second.SkeletonGraphic.Skeleton);
        Assert.Null(second.GetComponent<ComponentFieldClone>());

        // The dotted source path reaches into a field of SkillDelayTime, here x, which is 1.
        ComponentFieldClone.copyVariable(first, "SkillDelayTime.x", second, "SkillTime");
        Assert.Equal(1f, second.SkillTime);
    }

    [Fact]
    public void TennisDemoShootsEachAngleFreezesPastTheEndAndRemovesTheBalls()
    {
        // After 1.1 s three balls are out, and each later one flies higher.
        Run("wait 1.1");
        var balls = Find("Demos/Tenis").GetComponentsInChildren<ArrowController>();
        Assert.Equal(3, balls.Length);
        Assert.True(balls[2].transform.position.y > balls[1].transform.position.y);
        // At 1.9 s the first ball is past the end: its body is static, its image hidden and its
        // particles stopped.
        Run("wait 0.8");
        var body = balls[0].GetComponent<Rigidbody2D>();
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Assert.False(balls[0].GetComponent<Image>().enabled);
        Assert.False(balls[0].GetComponent<ParticleSystem>().isPlaying);
        Run("wait 0.2");
        // At 2.1 s it has been destroyed, so it compares equal to null, yet three balls are still
        // present.
        Assert.True(balls[0] == null);
        Assert.Equal(3, Find("Demos/Tenis").GetComponentsInChildren<ArrowController>().Length);
    }

    [Fact]
    public void EffectsPlayOnlyFromHalfASecondAndParticlesStartStopAndTrailsClear()
    {
        // Before 0.5 s, EndShoot plays no effect.
        Run("tap Demos/Bottle EndShoot", "tap Demos/Grenade EndShoot");
        Assert.False(Find("Demos/Bottle/Break/Particle").GetComponent<ParticleSystem>().isPlaying);
        Run("wait 0.5", "tap Demos/Bottle StartShoot");
        Assert.True(Find("Demos/Bottle/Image").GetComponent<Image>().enabled);
        // After 0.5 s, EndShoot hides the bottle image and starts the break and explosion
        // particles.
        Run("tap Demos/Bottle EndShoot", "tap Demos/Grenade EndShoot");
        Assert.False(Find("Demos/Bottle/Image").GetComponent<Image>().enabled);
        Assert.True(Find("Demos/Bottle/Break/Particle").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Find("Demos/Grenade/Explode/Particle").GetComponent<ParticleSystem>().isPlaying);

        var effect = Find("Demos/Weapon/Effect");
        Run("tap Demos/Weapon StartParticle");
        Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);
        Run("tap Demos/Weapon StopParticle");
        Assert.False(effect.GetComponent<ParticleSystem>().isPlaying);
        // Stopping the particles leaves the trail's points, and only StopTrail clears them to
        // zero.
        Assert.NotEqual(0, effect.GetComponent<TrailRenderer>().positionCount);
        Find("Demos/Weapon").GetComponent<WeaponAnimationController>().StopTrail();
        Assert.Equal(0, effect.GetComponent<TrailRenderer>().positionCount);
    }

    [Fact]
    public void TheCharacterPlaysItsSkillThenIdlesAndAgain()
    {
        var state = Find("Demos/Character/Graphic").GetComponent<SkeletonGraphic>().AnimationState;
        // Reads only track 0, giving "" when nothing has been set there.
        string Playing() => state.tracks.TryGetValue(0, out var t) ? t.Animation.name : "";
        // Expected timeline: nothing at 0.9 s, skill at 2.1 s, iddle at 3.7 s, and skill again at
        // 5.7 s.
        Run("wait 0.9");
        Assert.Equal("", Playing());
        Run("wait 1.2");
        Assert.Equal("skill", Playing());
        Run("wait 1.6");
        Assert.Equal("iddle", Playing());
        Run("wait 2");
        Assert.Equal("skill", Playing());
    }

    [Fact]
    public void PriceTablesAnswerAtOnceAndServerHandlersKeepTheLatest()
    {
        int diamonds = 0, chests = 0, calls = 0;
        GlobalCoinFunction.requestShopDiamondValue(info => diamonds = info.items.Length);
        GlobalCoinFunction.requestChestValue(items => chests = items.Length);
        // Both tables answer inside the request call, with 5 diamond items and 3 chests.
        Assert.Equal((5, 3), (diamonds, chests));

        // Kept so the handler that the requests below replace can be restored for later tests,
        // which share this static state.
        var shopCoin = GlobalCoinFunction.returnshopcoinValue;
        try
        {
            GlobalCoinFunction.requestShopCoinValue(info => calls += 100);
            GlobalCoinFunction.requestShopCoinValue(info => calls += 1);
            GlobalCoinFunction.requestShopPackageValue(values => calls += 10);
            GlobalCoinFunction.requestShopArmorValue(armors => calls += 1000);
            GlobalOnlineFunction.requestServerStatus(status => calls += status);
            GlobalOnlineFunction.callIPPort(() => calls += 20000);
            GlobalCoinFunction.returnshopcoinValue(null);
            GlobalCoinFunction.returnfloatValue(null);
            GlobalCoinFunction.returnValuearmorvalue(null);
            GlobalOnlineFunction.returnValuestatusserver(300);
            GlobalOnlineFunction.onSuccessIPPort();
            // The total is 1 + 10 + 1000 + 300 + 20000. The first coin handler's 100 is missing,
            // because the later request replaced it.
            Assert.Equal(21311, calls);
        }
        finally
        {
            GlobalCoinFunction.returnshopcoinValue = shopCoin;
        }
    }

    [Fact]
    public void SurvivalMatchInfoIsTheLatestInstance()
    {
        new OnlineSurvivalInfomation();
        var latest = new OnlineSurvivalInfomation { playerScore = 5 };
        // Each new instance replaces the static i.
        Assert.Same(latest, OnlineSurvivalInfomation.i);
    }
}
