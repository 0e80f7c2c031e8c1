using System;
using UnityEngine;

/// <summary>
/// Passes a value going from fromTo.x to fromTo.y over duration each frame, then calls onFinish
/// and removes itself.
/// </summary>
public class TweenAction: MonoBehaviour {
    public Action onFinish;
    private Action<float> onUpdate;
    private Vector2 fromTo;
    private float duration;
    private Func<float, float> ease;
    private float time;
    /// <summary>
    /// A null ease moves the value linearly.
    /// </summary>
    public static TweenAction addTweenAction(GameObject target, Action<float> onUpdate, Vector2 fromTo, float duration, Func<float, float> ease = null) {
        var tween = target.AddComponent<TweenAction>();
        tween.onUpdate = onUpdate;
        tween.fromTo = fromTo;
        tween.duration = duration;
        tween.ease = ease;
        return tween;
    }
    void Update() {
        time += Time.deltaTime;
        float progress = Mathf.Min(time / duration, 1);
        if (ease != null) {
            progress = ease(progress);
        }
        onUpdate(fromTo.x + (fromTo.y - fromTo.x) * progress);
        if (time >= duration) {
            onFinish?.Invoke();
            Destroy(this);
        }
    }
}
