/*
 * Shows the touch guide view on enable and raises onGuideCompleted on the first touch-down of the
 * guide button, after which the listener detaches itself.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PlayButtonGuideController : MonoBehaviour
{
    public RectTransformTouch playTouchGuideButton;
    public Transform playTouchGuideView;

    public UnityEvent onGuideCompleted;

    UnityAction itemTouched = () => { };
    ItemSpawnController[] itemSpawns;

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnEnable()
    {

        // Stored in the field so the listener can remove this same delegate.
        itemTouched = () =>
        {
            onGuideCompleted.Invoke();
            playTouchGuideButton.onTouchDown.RemoveListener(itemTouched);
        };

        playTouchGuideButton.onTouchDown.AddListener(itemTouched);

        playTouchGuideView.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        // Drops the listener if disabled before any touch.
        playTouchGuideButton.onTouchDown.RemoveListener(itemTouched);
    }
}
