/*
 * Defines the ten shop weapons and keeps their state in PlayerPrefs. One shared key holds the
 * active weapon's index, and one key per weapon, built from resourceName, marks ownership. Display
 * names come from GameLanguage when the array is first built.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
public static class WeaponPref {
	private static String weaponActiveKey = "WP.a";
	private static String weaponTakeOwnKey = "WP.t";
	/// <summary>
	/// Each entry's index must equal its array position, because GetNextUseWeapon returns the
	/// position and isActive compares the stored index. The arguments are index, resource name,
	/// display name, price in coins, damage bar fraction, delay text and power text.
	/// </summary>
	public static WeaponProperty[] weapons = new[]{
		new WeaponProperty(0,"StickmanArcher", GameLanguage.getText("ShopWeaponArcherName"), 1000,0.3f,  "0.3s", "x2 <color=#73d0de>" + GameLanguage.getText("ShopWeaponPropertyPowerTypeNumber")   + "</color>"),
		new WeaponProperty(1,"StickmanAxe", GameLanguage.getText("ShopWeaponAxeName"), 30000,0.5f,"0.35s", "x2 <color=#73d0de>" + GameLanguage.getText("ShopWeaponPropertyPowerTypeDamage") + "</color>"),
		new WeaponProperty(2,"StickmanKnife", GameLanguage.getText("ShopWeaponKnifeName"), 20000,0.5f,"0.25s", "x2 <color=#73d0de>" + GameLanguage.getText("ShopWeaponPropertyPowerTypeNumber")   + "</color>"),
		new WeaponProperty(3,"StickmanTenis", GameLanguage.getText("ShopWeaponTenisName"), 6000,0.2f,"0.12s", "x2 <color=#73d0de>" + GameLanguage.getText("ShopWeaponPropertyPowerTypeDamage") + "</color>"),
		new WeaponProperty(4,"StickmanSpear", GameLanguage.getText("ShopWeaponSpearName"), 12000,0.3f,  "0.15s", "x2 <color=#73d0de>" + GameLanguage.getText("ShopWeaponPropertyPowerTypeDamage") + "</color>"),
		new WeaponProperty(5,"StickmanGrenade", GameLanguage.getText("ShopWeaponGrenadeName"), 80000,1f,   "0.5s", "x3 <color=#73d0de>" + GameLanguage.getText("ShopWeaponPropertyPowerTypeNumber")   + "</color>"),
		new WeaponProperty(6,"StickmanMagicCard", GameLanguage.getText("ShopWeaponMagicCardName"), 25000,0.4f,"0.25s", "x3 <color=#73d0de>" + GameLanguage.getText("ShopWeaponPropertyPowerTypeNumber")   + "</color>"),
		new WeaponProperty(7,"StickmanBrick", GameLanguage.getText("ShopWeaponBrickName"), 45000,0.6f,"0.3s", "x2 <color=#73d0de>"  + GameLanguage.getText("ShopWeaponPropertyPowerTypeDamage") + "</color>"),
        new WeaponProperty(8,"StickmanBottle", GameLanguage.getText("ShopWeaponBottleName"), 8000,0.3f, "0.2s", "x2 <color=#73d0de>"  + GameLanguage.getText("ShopWeaponPropertyPowerTypeDamage") + "</color>"),
		new WeaponProperty(9,"StickmanShovel", GameLanguage.getText("ShopWeaponShovelName"), 40000,0.6f,  "0.4s", "x2 <color=#73d0de>"  + GameLanguage.getText("ShopWeaponPropertyPowerTypeDamage") + "</color>")
	};
    public static int GetNextUseWeapon() {
        // Returns -1 when no weapon matches the stored index, since getCurrentActiveWeapon then
        // gives null.
        return weapons.ToList().IndexOf(getCurrentActiveWeapon());
    }
    public static WeaponProperty getCurrentActiveWeapon() {
        // The first weapon in array order whose index matches the stored value is returned.
        foreach (var weapon in weapons) {
            if (weapon.isActive()) {
                return weapon;
            }
        }
        return null;
    }
    public class WeaponProperty {
		public string resourceName;
		public string name;
		public int index;
		public int price;
		public float damage;
		/// <summary>
		/// delayDescribe is shown as-is in the Delay row, and superDamageDescribe holds the
		/// rich-text power label.
		/// </summary>
		public string delayDescribe;
		public string superDamageDescribe;
		public WeaponProperty(int index, string resourceName, string name, int price,float damage, string delayDescribe, String superDamageDescribe) {
			this.index = index;
			this.resourceName = resourceName;
			this.price = price;
			this.name = name;
			this.damage = damage;
			this.delayDescribe = delayDescribe;
			this.superDamageDescribe = superDamageDescribe;
		}
		public bool isActive() {
			// With nothing stored, the default 0 makes weapon 0 the active one.
			return PlayerPrefs.GetInt(weaponActiveKey, 0) == index;
		}
		public void setActive() {
			PlayerPrefs.SetInt(weaponActiveKey, index);
			PlayerPrefs.Save();
		}
		public bool isTakeOwn() {
			// Index 0 is owned without any saved key.
			if(index == 0) { return true; }
			return PlayerPrefs.GetInt(weaponTakeOwnKey + resourceName, 0) == 1;
		}
		public bool buy(bool free = false) {
            // A free grant marks ownership without touching the coin balance.
            if (free) {
                PlayerPrefs.SetInt(weaponTakeOwnKey + resourceName, 1);
                PlayerPrefs.Save();
                return true;
            }
            // Ownership is only recorded when the balance covers the price. For example, with
            // 25000 coins the 30000-coin Axe returns false and nothing changes.
            if (GamePref.getCoin() >= price) {
				PlayerPrefs.SetInt(weaponTakeOwnKey + resourceName, 1);
				GamePref.addCoin(-price);
				return true;
			}
			return false;
		}
	}
}
