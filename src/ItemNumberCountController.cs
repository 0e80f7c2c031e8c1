/*
 * Shows the player's count of one item, fetched from ItemPref by the type string, and swaps the
 * "PriceLayout" and "Number" children so the price appears only when the count is zero. It
 * refreshes on Start and on each OnEnable.
 */
using UnityEngine.UI;
using UnityEngine;

public class ItemNumberCountController : MonoBehaviour
{
    public string type;

    // Start is called before the first frame update
    void Start()
    {
        UpdateNumberCount();
    }

    private void OnEnable()
    {
        UpdateNumberCount();
    }

    public void UpdateNumberCount()
    {
        Transform PriceLayout = transform.Find("PriceLayout");
        Transform Number = transform.Find("Number");
        // Passing true finds the Text even while Number is inactive, which it is whenever the
        // price is showing.
        Text NumberText = Number.GetComponentInChildren<Text>(true);

        int amount = 0;

        // Matching ignores case, and an unknown type leaves amount at 0, so the price is shown.
        if (type.Equals("health", System.StringComparison.OrdinalIgnoreCase))
        {
            amount = ItemPref.getHealthItem();
        }

        else if (type.Equals("superdamage", System.StringComparison.OrdinalIgnoreCase))
        {
            amount = ItemPref.getSuperDamageItem();
        }

        else if (type.Equals("shield", System.StringComparison.OrdinalIgnoreCase))
        {
            amount = ItemPref.getShieldItem();
        }

        else if (type.Equals("freeze", System.StringComparison.OrdinalIgnoreCase))
        {
            amount = ItemPref.getFreezeItem();
        }

        NumberText.text = amount.ToString();

        if (amount > 0)
        {
            PriceLayout.gameObject.SetActive(false);
            Number.gameObject.SetActive(true);
        }
        else
        {
            PriceLayout.gameObject.SetActive(true);
            Number.gameObject.SetActive(false);
        }
    }
}
