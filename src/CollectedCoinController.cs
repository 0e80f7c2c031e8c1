/*
 * Shows the coin and puts it at from's position. After delay seconds of real time, it adds a
 * TweenAction to the coin that moves it toward to and scales it to targetScale over duration.
 * to.position is read on each frame, so a moving target is followed, and the finished tween
 * destroys the coin.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Flies a coin from one place to another, then destroys it.
/// </summary>
public class CollectedCoinController: MonoBehaviour {
    public void collectedCoinAnimation(Transform coin, Transform from, Transform to, float duration, float delay = 0, float targetScale = 1) {
        coin.gameObject.SetActive(true);
        coin.position = from.position;
        StartCoroutine(fly(coin, to, duration, delay, targetScale));
    }
    private IEnumerator fly(Transform coin, Transform to, float duration, float delay, float targetScale) {
        yield return new WaitForSecondsRealtime(delay);
        Vector3 startPosition = coin.position;
        Vector3 startScale = coin.localScale;
        Vector3 endScale = new Vector3(targetScale, targetScale, targetScale);
        var tween = TweenAction.addTweenAction(coin.gameObject, (value) => {
            coin.position = startPosition + (to.position - startPosition) * value;
            coin.localScale = startScale + (endScale - startScale) * value;
        }, new Vector2(0, 1), duration, null);
        tween.onFinish = () => {
            Destroy(coin.gameObject);
        };
    }
}
