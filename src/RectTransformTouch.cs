/*
 * Invokes onTouchDown on each pointer-down on this object; the event starts with no listeners.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class RectTransformTouch: MonoBehaviour, IPointerDownHandler {
    public UnityEvent onTouchDown = new UnityEvent();
    public void OnPointerDown(PointerEventData eventData) {
        onTouchDown.Invoke();
    }
}
