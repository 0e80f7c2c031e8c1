/*
 * Counts a Text label's number toward a target over a duration in unscaled time, rewriting the
 * label at most every 0.025 s. newValueTo starts a count after a real-time delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TextValueCountTo : MonoBehaviour
{
    private Text text;
    private float countDeltaTime = 0.025f;
    private float currentCountTime;
    private float currentValue;
    private float duration = 0;
    private int valueTo;
    private float time = 0;
    void Start() {
        text = GetComponent<Text>();
    }
    void Update() {
        if (time < duration) {
            time += Time.unscaledDeltaTime;
            if (time >= duration) {
                currentValue = valueTo;
                text.text = valueTo.ToString();
                return;
            }
            float deltaToValue = valueTo - currentValue;
            float deltaTime = duration - time;
            
            // Each frame covers its share of the remaining gap. From 100 to 200 over 0.65 s, a
            // first frame of 0.05 s adds 100 × 0.05 / 0.6 ≈ 8.3.
            currentValue += deltaToValue * (Time.unscaledDeltaTime / deltaTime);
            currentCountTime += Time.unscaledDeltaTime;
            if(currentCountTime > countDeltaTime) {
                currentCountTime -= countDeltaTime;
                text.text = ((int)currentValue).ToString();
            }
        }
    }
    public void newValueTo(int valueTo, float duration = 0.65f, float delay = 0 ) {
        StartCoroutine(_newValueTo(valueTo, duration, delay));
    }
    public IEnumerator _newValueTo(int valueTo, float duration = 0.65f, float delay = 0) {
        yield return new WaitForSecondsRealtime(delay);
        this.duration = duration;
        time = 0;
        this.valueTo = valueTo;
        currentCountTime = 0;
        // The label must hold a plain integer, or int.Parse throws.
        currentValue = int.Parse(text.text);
    }
}
