/*
 * Runs the coin shop. A tapped pack goes to GlobalFunction.purchase with a callback that grants
 * its coins, doubled on that pack's first buy. The callback then refreshes badges, prices and coin
 * bars and flies a coin copy to the coin icon. show and switchTab keep one panel visible with its
 * tab disabled. close hides the shop and resets the scene after a weapon change.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class ShopCoinController: MonoBehaviour {
    public Transform coinIcon;
    public CollectedCoinController collectedCoinSimulate;
    private TextValueCountTo valueCount;
    /// <summary>
    /// Weapon items set this when the player buys or picks a weapon; close reads it and clears it.
    /// </summary>
    [NonSerialized]
    public bool changedWeapon = false;
    public UnityEvent onCoinAdd = new UnityEvent();
    private ShopCoinFirstBuyController firstbuyController;
    public ShopCoinPriceUpdate priceUpdate;
    public AudioSource audioSource;
    public Transform[] Panels;
    public Button[] Tabs;
    public AudioClip MuaVang;
    void Start() {
        transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        firstbuyController = GetComponent<ShopCoinFirstBuyController>();
        priceUpdate = GetComponentInChildren<ShopCoinPriceUpdate>(true);
        collectedCoinSimulate.gameObject.SetActive(false);
    }
    private static AudioClip MuaVatPhamAudio;
    public static void ItemBuySound() {
        // The clip is loaded from Resources on the first call and kept in the static field for
        // later calls.
        if(MuaVatPhamAudio == null) {
            MuaVatPhamAudio = Resources.Load<AudioClip>("mua vat pham");
        }
        SoundController.i.AudioSource.PlayOneShot(MuaVatPhamAudio);
    }
    public void BuyCoinSound() {
        SoundController.i.AudioSource.PlayOneShot(MuaVang);
    }

    private Transform lastTouchButton;
    public void TouchButton(Transform data) {
        // This is kept in a field because both the purchase callback and addCoin read it later.
        // Pack indices are sibling indices in the pack list.
        lastTouchButton = data.transform;
        UnityEvent BuyAction = new UnityEvent();
        BuyAction.AddListener(() => {
            // The flag is read before it is set below, so the doubling applies only to this first
            // purchase. For the first pack (3500 coins, 0 free), a first buy grants 3500 + 3500 =
            // 7000 and later buys grant 3500.
            bool firstBuy = !ShopCoinFirstBuyController.isIDHadBought(lastTouchButton.GetSiblingIndex());

            GlobalCoinFunction.ShopCoinItem item = ShopCoinPref.coinsInformation.items[lastTouchButton.GetSiblingIndex()];

            int numberOfCoin = item.coin;
            int numberFreeCoin = item.freecoin;

            if (!ShopCoinFirstBuyController.isIDHadBought(lastTouchButton.GetSiblingIndex())) {
                numberFreeCoin = numberOfCoin;
            }
            if (firstBuy) {
                ShopCoinFirstBuyController.setIDHadBought(lastTouchButton.GetSiblingIndex());
            }

            // This runs after the flag is saved, so the first-buy badge and the bonus on the label
            // disappear.
            firstbuyController.UpdateView();
            priceUpdate.UpdatePrice();
            audioSource.Play();
            addCoin(numberOfCoin + numberFreeCoin);
        });
        GlobalFunction.purchase(data.transform.GetSiblingIndex(), BuyAction);
    }
    public void addCoin(int numberOfCOin) {
        GamePref.addCoin(numberOfCOin);
        ArchievementList.instance.addBuyCoinsAchievement(1);
        var bar = FindObjectOfType(typeof(CoinController)) as CoinController;
        if (bar != null) {
            bar.updateUI(0, .6f);
        }
        CoinController.UpdateUIAll(1.5f, .6f);
        onCoinAdd.Invoke();
        var simulate = Instantiate(collectedCoinSimulate.transform, transform, false);
        var com = simulate.GetComponent<CollectedCoinController>();
        // The coin copy starts at the pack's Preview child, so addCoin needs lastTouchButton to
        // have been set by TouchButton.
        var moveStart = lastTouchButton.Find("Preview");
        com.collectedCoinAnimation(com.transform, moveStart, coinIcon, 1.2f, delay: 0.4f, targetScale: 0.7f);
    }
    public void close() {
        // Taps within half a second of show are ignored.
        float delta = Time.realtimeSinceStartup - lastShowTime;
        if (delta < 0.5f) {
            return;
        }
        gameObject.SetActive(false);
        // The current scene is reloaded when a weapon was bought or picked while the shop was
        // open.
        if (changedWeapon) {
            SceneManager.resetCurrentScene();
            changedWeapon = false;
        }
    }
    float lastShowTime;
    public void show(int id = 1) {
        CoinController.UpdateUIAll(0f, 0.6f);
        transform.SetAsLastSibling();
        // Turning the shop off first makes an already open shop run OnDisable and OnEnable again.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        for (int i = 0; i < Panels.Length; i++) {
            if (i == id) {
                Panels[i].gameObject.SetActive(true);
                Tabs[i].interactable = false;
            } else {
                Panels[i].gameObject.SetActive(false);
                Tabs[i].interactable = true;
            }
        }
        lastShowTime = Time.realtimeSinceStartup;
    }
    private void OnEnable() {
        if(!RemoveAdsPref.IsAdRemoved()) {
            GlobalFunction.showAds(false);
        }
    }
    private void OnDisable() {
        if(!RemoveAdsPref.IsAdRemoved()) {
            GlobalFunction.showAds(true);
        }
    }
    public void switchTab(int id = 1) {
        for (int i = 0; i < Panels.Length; i++) {
            if (i == id) {
                Panels[i].gameObject.SetActive(true);
                Tabs[i].interactable = false;
            } else {
                Panels[i].gameObject.SetActive(false);
                Tabs[i].interactable = true;
            }
        }
    }
}
