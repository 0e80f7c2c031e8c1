/*
 * Shows one weapon in the shop. Awake fills the name, sprite, cost and stats from
 * WeaponPref.weapons[WeaponID]. updateUI switches between a locked view with a buy button and an
 * owned view whose buttons reflect whether this weapon is the active one. Buying or picking a
 * weapon saves it as active, refreshes every item and sets the parent shop's changedWeapon flag.
 * The active item also scrolls itself into view when enabled.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Events;

public class WeaponItemController : MonoBehaviour
{
    public int WeaponID;

    private RectTransform _rectTransform;
    public RectTransform rectTransform
    {
        get
        {
            if (_rectTransform == null)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }

    private WeaponPref.WeaponProperty property;
    private Transform lockedView;
    private Transform enabledView;

    private void Awake()
    {
        // WeaponID must be a valid index into WeaponPref.weapons.
        property = WeaponPref.weapons[WeaponID];
        transform.Find("Name").GetComponentInChildren<Text>().text = property.name;
        // Sprites are loaded from Resources by the weapon's resourceName with an img_ prefix, for
        // example img_StickmanAxe for index 1.
        var weaponSprite = Resources.Load("img_" + property.resourceName, typeof(Sprite)) as Sprite;
        lockedView = transform.Find("Locked");
        enabledView = transform.Find("Enabled");
        lockedView.Find("Image").GetComponent<Image>().sprite = weaponSprite;
        enabledView.Find("Image").GetComponent<Image>().sprite = weaponSprite;
        lockedView.Find("Buy/Cost").GetComponentInChildren<Text>(true).text = property.price.ToString()+ "   ";
        Transform infoView = transform.Find("Info");
        // damage is used directly as the bar's fill fraction, so 0.5 fills half the bar.
        infoView.Find("Damage/Value/Image").GetComponent<Image>().fillAmount = property.damage;
        infoView.Find("Delay/Value").GetComponentInChildren<Text>().text = property.delayDescribe;
        infoView.Find("Power/Value").GetComponentInChildren<Text>().text = property.superDamageDescribe;
    }

    void Start()
    {
        updateUI();
    }

    private void OnEnable() {
        if(property.isActive()) {
            // setAtView reads the rectangles only after one frame has passed.
            StartCoroutine(setAtView());
        }
        updateUI();
    }
    /// <summary>
    /// Shifts the scroll content horizontally, in world space, so this item's centre lines up with
    /// the viewport centre. The shift is limited so the content does not pull past its own edges.
    /// Example: a viewport centre at x 500 and an item centre at 800 give a shift of -300; if the
    /// content's right edge is only 200 beyond the viewport's, the shift is -200.
    /// </summary>
    private IEnumerator setAtView() {
        yield return null;
        var scrollRect = GetComponentInParent<ScrollRect>();
        var scrollRectTransform = scrollRect.GetComponent<RectTransform>();
        var itemMidPosition = (Vector2)transform.TransformPoint(rectTransform.rect.center);
        var ScrollRectMidPosition = (Vector2)scrollRect.transform.TransformPoint(scrollRectTransform.rect.center);
        var ScrollRectMin = (Vector2)scrollRect.transform.TransformPoint(scrollRectTransform.rect.min);
        var ScrollRectMax = (Vector2)scrollRect.transform.TransformPoint(scrollRectTransform.rect.max);
        var rectContent = scrollRect.content.GetComponent<RectTransform>();
        var RectContentMin = (Vector2)rectContent.TransformPoint(rectContent.rect.min);
        var RectContentMax = (Vector2)rectContent.TransformPoint(rectContent.rect.max);

        var moveDistance = ScrollRectMidPosition - itemMidPosition;

        if (moveDistance.x >= 0) {
            moveDistance.x = Mathf.Min(moveDistance.x, ScrollRectMin.x - RectContentMin.x);
        }
        else {
            moveDistance.x = -Mathf.Min(Mathf.Abs(moveDistance.x), RectContentMax.x - ScrollRectMax.x);
        }
        scrollRect.content.position = new Vector3(scrollRect.content.position.x + moveDistance.x, scrollRect.content.position.y, scrollRect.content.position.z);
    }
    private void updateUI() {
        // Weapon 0 always counts as owned, so it always shows the owned view.
        if(property.isTakeOwn()) {
            this.lockedView.gameObject.SetActive(false);
            this.enabledView.gameObject.SetActive(true);
            var activeMarkView = enabledView.Find("ActiveMark");
            var activeButtonView = enabledView.Find("ActiveButton");
            var UsingButtonView = enabledView.Find("Using Button");
            activeMarkView.gameObject.SetActive(property.isActive());
            activeButtonView.gameObject.SetActive(!property.isActive());
            UsingButtonView.gameObject.SetActive(property.isActive());
        }else {
            this.lockedView.gameObject.SetActive(true);
            this.enabledView.gameObject.SetActive(false);
        }
    }

    private GameObject coinShaking  ;
    public void buyButtonClicked() {
        // buy deducts the price and marks ownership only when the coin balance covers it.
        if(property.buy()) {
            Firebase.Analytics.FirebaseAnalytics.LogEvent("waeponshop", "weaponname", property.name);
            property.setActive();
            CoinController.UpdateUIAll(0f, 0.6f);
            var shopcoin = GetComponentInParent<ShopCoinController>();
            // This needs a ShopCoinController above this item; close resets the scene when this
            // flag is set.
            shopcoin.changedWeapon = true;
            // All items refresh because only one weapon can be active, so the previously active
            // one must switch back too.
            updateUIAll();
            ShopCoinController.ItemBuySound();
        } else {
            CoinController.NotEnoughCoinAll();
        }
    }
    private IEnumerator destroyiTween(GameObject gameObject, float time) {
        yield return new WaitForSecondsRealtime(time);
        foreach (var w in gameObject.GetComponents<iTween>()) {
            Destroy(w);
        }
    }
    private void  OnDisable() {
        
        if (coinShaking != null) {
            foreach (var w in coinShaking.GetComponents<iTween>()) {
                Destroy(w);
            }
        }
        
    }
    public void activeButtonClicked() {
        property.setActive();
        updateUIAll();
        var shopcoin = GetComponentInParent<ShopCoinController>();
        shopcoin.changedWeapon = true;

    }

    public void trialButtonClicked() {
        // The trial scene opens only when the rewarded ad reports success; the first callback does
        // nothing.
        GlobalFunction.itemVideoRewardAds(() => {}, (bool success) => {
            if (success) {
                SceneManager.trialScene(WeaponID);
            }
        });
    }
    private void updateUIAll() {
        var UIItems = FindObjectsOfType<WeaponItemController>();
        foreach(var item in UIItems) {
            item.updateUI();
        }
    }
}
