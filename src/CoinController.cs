using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coin bar: its label counts to the saved balance.
/// </summary>
public class CoinController: MonoBehaviour {
    void Start() {
        GetComponentInChildren<Text>().text = GamePref.getCoin().ToString();
    }
    public void updateUI(float delay, float duration) {
        GetComponentInChildren<TextValueCountTo>().newValueTo(GamePref.getCoin(), duration, delay);
    }
    public static void UpdateUIAll(float delay, float duration) {
        foreach (var bar in FindObjectsOfType<CoinController>()) {
            bar.updateUI(delay, duration);
        }
    }
    /// <summary>
    /// Shakes every coin bar.
    /// </summary>
    public static void NotEnoughCoinAll() {
        foreach (var bar in FindObjectsOfType<CoinController>()) {
            bar.gameObject.AddComponent<iTween>();
        }
    }
}
