/*
 * Delegate signatures for touch down, drag, touch up and swipe events, each carrying Unity's
 * PointerEventData; the two swipe delegates also pass a SwipeDirection.
 */
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Touch {
    public delegate void OnTouchDownDelegate(PointerEventData data);
    public delegate void OnDragDelegate(PointerEventData data);
    public delegate void OnTouchUpDelegate(PointerEventData data);

    /// <summary>
    /// None, value 0, is what a default SwipeDirection holds.
    /// </summary>
    public enum SwipeDirection {
        None, Left, Right, Down, Up,
    }
    public delegate void OnSwipeLeftRightDelegate(PointerEventData data, SwipeDirection direction);
    public delegate void OnSwipeUpDownDelegate(PointerEventData data, SwipeDirection direction);
}
