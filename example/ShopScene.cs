// The scene "Shop" as the engine would load it: the objects, names and Inspector fields that
// the scripts look up. Each root is built inactive and activated at the end, as a loaded scene.
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds every root inactive and fills each Inspector field while the roots are off, so no
/// component's Awake or OnEnable runs until the end, when the fields are already set. Roots made
/// with active false stay off for the scripts to show later.
/// </summary>
public static class ShopScene
{
    /// <summary>
    /// Roots waiting to be switched on at the end of Build. The list is cleared there, so a second
    /// Build after a scene reload starts empty.
    /// </summary>
    static readonly List<GameObject> shown = new List<GameObject>();

    /// <summary>
    /// Every root starts inactive. The active argument only says whether Build switches the root on
    /// at the end, so Shop and BetView stay hidden.
    /// </summary>
    static GameObject root(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        if (active) shown.Add(g);
        return g;
    }

    /// <summary>
    /// The child is parented before SetActive, so it takes its state under the still inactive root.
    /// A child made with active false stays off even after its root is switched on, as Best Price,
    /// Guide and the popups' View do.
    /// </summary>
    static GameObject child(string name, GameObject parent, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    static Text text(string name, GameObject parent, string value = "")
    {
        var t = child(name, parent).AddComponent<Text>();
        t.text = value;
        return t;
    }

    static Image image(string name, GameObject parent) => child(name, parent).AddComponent<Image>();

    /// <summary>
    /// Sets the local x position and a rect running from left to left+width, 100 high around y 0.
    /// The cast holds because each object in this engine carries a RectTransform. Card 9, for
    /// example, sits at 60+120*9 = 1140 inside the content, with its rect from 1090 to 1190, within
    /// the content's 0 to 1200.
    /// </summary>
    static void place(GameObject g, float x, float left, float width)
    {
        g.transform.localPosition = new Vector3(x, 0, 0);
        ((RectTransform)g.transform).rect = new Rect(left, -50, width, 100);
    }

    public static void Build()
    {
        // TextValueCountTo and CoinController find this object's own Text first through
        // GetComponentInChildren.
        var coinBar = root("CoinBar");
        coinBar.transform.localPosition = new Vector3(0, 300, 0);
        coinBar.AddComponent<Text>().text = "0";
        coinBar.AddComponent<TextValueCountTo>();
        coinBar.AddComponent<CoinController>();

        var sound = root("Sound");
        // The AudioSource is set before the root is activated, so it is in place when
        // SoundController's Awake stores the instance.
        sound.AddComponent<SoundController>().AudioSource = sound.AddComponent<AudioSource>();

        // The shop: coin panel (id 0) with the 8 packs, weapon panel (id 1) with the 10 cards.
        var shop = root("Shop", false);
        var shopCoin = shop.AddComponent<ShopCoinController>();
        shop.AddComponent<ShopCoinFirstBuyController>();
        // The stub AudioSource prints the clip's name, so this name is what appears when the clip
        // plays.
        shopCoin.MuaVang = new AudioClip { name = "buy coin" };
        shopCoin.audioSource = shop.AddComponent<AudioSource>();
        shopCoin.audioSource.clip = shopCoin.MuaVang;
        shopCoin.coinIcon = coinBar.transform;
        var panels = child("Panels", shop);
        var coinPanel = child("ShopCoinPanel", panels);
        var packs = child("Content", coinPanel);
        // items points at the Content that holds Pack0 to Pack7, in that order.
        coinPanel.AddComponent<ShopCoinPriceUpdate>().items = packs.transform;
        // Every pack repeats the same child names, so a path such as Pack3/Preview/Cost reaches
        // one of them. Best Price and Most Popular start off.
        for (int i = 0; i < 8; i++) {
            var preview = child("Preview", child("Pack" + i, packs));
            child("Buyfirsttime", preview);
            text("NumberOfCoin", preview);
            text("Cost", preview);
            child("Best Price", preview, false);
            child("Most Popular", preview, false);
        }
        var weaponPanel = child("ShopWeaponPanel", panels);
        var scrollView = child("ScrollView", weaponPanel);
        place(scrollView, 0, -150, 300);
        var cards = child("Content", scrollView);
        place(cards, -150, 0, 1200);
        scrollView.AddComponent<ScrollRect>().content = (RectTransform)cards.transform;
        // Cards Weapon0 to Weapon9 take a WeaponID equal to their index. Each card repeats the
        // same child paths, such as Locked/Buy/Cost and Info/Power/Value.
        for (int i = 0; i < 10; i++) {
            var card = child("Weapon" + i, cards);
            place(card, 60 + 120 * i, -50, 100);
            card.AddComponent<WeaponItemController>().WeaponID = i;
            text("Name", card);
            var locked = child("Locked", card);
            image("Image", locked);
            text("Cost", child("Buy", locked));
            var owned = child("Enabled", card);
            image("Image", owned);
            child("ActiveMark", owned);
            child("ActiveButton", owned);
            child("Using Button", owned);
            var info = child("Info", card);
            image("Image", child("Value", child("Damage", info)));
            text("Value", child("Delay", info));
            text("Value", child("Power", info));
        }
        // The indexes match the panel ids: 0 is the coin panel and 1 is the weapon panel. The Tabs
        // array follows the same order.
        shopCoin.Panels = new[] { coinPanel.transform, weaponPanel.transform };
        var tabs = child("Tabs", shop);
        shopCoin.Tabs = new[] { child("CoinTab", tabs).AddComponent<Button>(), child("WeaponTab", tabs).AddComponent<Button>() };
        var coinFly = child("CoinFly", shop);
        coinFly.AddComponent<Image>();
        shopCoin.collectedCoinSimulate = coinFly.AddComponent<CollectedCoinController>();

        var items = root("Items");
        var spin = root("Spin");
        // Each item type gets two views with the same name, one under Items and one under Spin, so
        // a path such as Items/Health or Spin/Health picks one of them.
        foreach (var type in new[] { "Health", "SuperDamage", "Shield", "Freeze" }) {
            var view = child(type, items);
            text("PriceLayout", view, "100");
            text("Number", view);
            view.AddComponent<ItemNumberCountController>().type = type;
            var spinView = child(type, spin).AddComponent<SpinItemViewController>();
            spinView.type = type;
            spinView.text = spinView.gameObject.AddComponent<Text>();
        }

        // BetView stays inactive until OnlineSelectBetController.show switches its own object on.
        var betView = root("BetView", false);
        var online = root("OnlineMode");
        var selectMode = online.AddComponent<OnlineSelectModeController>();
        selectMode.selectBetView = betView.AddComponent<OnlineSelectBetController>();
        selectMode.countdownNumber = text("CountdownNumber", online);
        selectMode.survivalNumber = text("SurvivalNumber", online);

        var topGuide = root("TopGuide");
        var topLines = topGuide.AddComponent<OnlineAchievementGuideController>();
        // Sets the fields Top1 to Top5 by name. If the controller does not declare one of these
        // names, GetField gives null and SetValue throws.
        for (int i = 1; i <= 5; i++) typeof(OnlineAchievementGuideController).GetField("Top" + i).SetValue(topLines, text("Top" + i, topGuide));

        var playGuide = root("PlayGuide");
        var guide = playGuide.AddComponent<PlayButtonGuideController>();
        guide.playTouchGuideButton = child("PlayButton", playGuide).AddComponent<RectTransformTouch>();
        var guideView = child("Guide", playGuide, false);
        guide.playTouchGuideView = guideView.transform;
        // The listener hides Guide, which is built inactive, when the guide completes.
        guide.onGuideCompleted = new UnityEvent();
        guide.onGuideCompleted.AddListener(() => guideView.SetActive(false));

        var salePopup = root("SalePopup");
        // Each popup's View starts off, and the controller's static show method switches it on.
        salePopup.AddComponent<SalePopupController>().popup = child("View", salePopup, false);
        var armorPopup = root("ArmorPopup");
        armorPopup.AddComponent<BuyArmorNotificationController>().notification = child("View", armorPopup, false);
        root("TodaySale").AddComponent<TodaySaleButtonController>();

        var label = root("Label");
        label.AddComponent<Text>().text = "Players online";
        label.AddComponent<UITextLanguageUpdate>().textID = "OnlinePeopleCount";

        // Weapon demos, driven by their animation events (tap StartShoot, EndShoot, StartParticle ...).
        var demos = root("Demos");
        var tenis = child("Tenis", demos);
        var tenisDemo = tenis.AddComponent<TenisTrialAnimationController>();
        // The shot period is 1, the force 300 and the angles 0, 20 and 40. EndPoint sits 200 to
        // the right of ShotPoint, which stays at the Tenis object's origin.
        tenisDemo.ShotPeriod = 1;
        tenisDemo.Force = 300;
        tenisDemo.ShotAngles = new float[] { 0, 20, 40 };
        tenisDemo.ShotPoint = child("ShotPoint", tenis).transform;
        tenisDemo.EndPoint = child("EndPoint", tenis).transform;
        tenisDemo.EndPoint.localPosition = new Vector3(200, 0, 0);
        // The ball starts inactive with its particles already marked as playing, since the stub's
        // Play only sets a flag. ArrowController.shot makes its body dynamic.
        var ball = child("Ball", tenis, false);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Image>();
        ball.AddComponent<ParticleSystem>().Play();
        ball.AddComponent<TrailRenderer>();
        tenisDemo.Tenis = ball.AddComponent<ArrowController>();

        var bottle = child("Bottle", demos);
        var bottleDemo = bottle.AddComponent<BottleBreakAnimationController>();
        bottleDemo.image = image("Image", bottle);
        var bottleBreak = child("Break", bottle);
        child("Particle", bottleBreak).AddComponent<ParticleSystem>();
        bottleDemo.BottleBreakAnimation = bottleBreak.AddComponent<BottleBreakAnimation>();

        var grenade = child("Grenade", demos);
        var grenadeDemo = grenade.AddComponent<GrenadeExplodeAnimationController>();
        grenadeDemo.image = image("Image", grenade);
        var explode = child("Explode", grenade);
        child("Particle", explode).AddComponent<ParticleSystem>();
        grenadeDemo.BottleBreakAnimation = explode.AddComponent<ExplodeBehavior>();

        var weapon = child("Weapon", demos);
        weapon.AddComponent<WeaponAnimationController>();
        var effect = child("Effect", weapon);
        effect.AddComponent<ParticleSystem>();
        effect.AddComponent<TrailRenderer>();

        var character = child("Character", demos);
        var skeleton = child("Graphic", character).AddComponent<SkeletonGraphic>();
        // Registers two animations: iddle, lasting 1 second, and skill, lasting 1.5 seconds.
        skeleton.Skeleton.data.animations.Add(new Spine.Animation { name = "iddle", duration = 1 });
        skeleton.Skeleton.data.animations.Add(new Spine.Animation { name = "skill", duration = 1.5f });
        var characterDemo = character.AddComponent<ShopCharacterAnimationImageController>();
        characterDemo.MainGrapic = skeleton.transform;
        characterDemo.SkeletonGraphic = skeleton;
        characterDemo.SkillDelayTime = new Vector2(1, 2);

        // A second character takes the first one's settings and skeleton through a field clone.
        var character2 = child("Character2", demos);
        // The field clone is added before the second controller, so on activation its Awake and
        // OnEnable run first.
        var fieldClone = character2.AddComponent<ComponentFieldClone>();
        var character2Demo = character2.AddComponent<ShopCharacterAnimationImageController>();
        character2Demo.SkeletonGraphic = child("Graphic", character2).AddComponent<SkeletonGraphic>();
        character2Demo.MainGrapic = character2Demo.SkeletonGraphic.transform;
        fieldClone.clonesInfo = new[] { new ComponentFieldClone.CloneFieldInfo { from = characterDemo, to = character2Demo, variables = new[] {
            new ComponentFieldClone.Strings { from = "SkillDelayTime", to = "" },
            new ComponentFieldClone.Strings { from = "SkeletonGraphic.Skeleton", to = "" } } } };

        // Switching the roots on runs Awake and OnEnable for each component under them, root by
        // root in creation order.
        foreach (var g in shown) g.SetActive(true);
        shown.Clear();
    }
}
