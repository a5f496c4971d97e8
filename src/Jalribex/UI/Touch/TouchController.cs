using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Touch
{
	/// <summary>
	/// Touch surface of a minigame: reports presses, drags and releases, tells a release that
	/// travelled far enough as a swipe (left/right or up/down, by its longer axis), and keeps the
	/// fingers that are down for polling.
	/// </summary>
	public class TouchController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
	{
		/// <summary>
		/// Screen distance a release must be from its press to count as a swipe.
		/// </summary>
		[SerializeField]
		private float minimumSwipeDistance = 50f;

		private readonly List<PointerEventData> touches = new List<PointerEventData>();

		public event OnTouchDownDelegate OnTouchDownEvent;
		public event OnDragDelegate OnDragEvent;
		public event OnTouchUpDelegate OnTouchUpEvent;
		public event OnSwipeLeftRightDelegate OnSwipeLeftRightEvent;
		public event OnSwipeUpDownDelegate OnSwipeUpDownEvent;

		public int TouchCount { get { return touches.Count; } }

		/// <summary>
		/// Current screen position of the index-th finger down.
		/// </summary>
		public Vector2 GetPosition( int index )
		{
			return touches[index].position;
		}

		public void OnPointerDown( PointerEventData eventData )
		{
			if ( !touches.Contains( eventData ) )
			{
				touches.Add( eventData );
			}
			if ( OnTouchDownEvent != null )
			{
				OnTouchDownEvent( eventData );
			}
		}

		public void OnDrag( PointerEventData eventData )
		{
			if ( OnDragEvent != null )
			{
				OnDragEvent( eventData );
			}
		}

		public void OnPointerUp( PointerEventData eventData )
		{
			touches.Remove( eventData );
			if ( OnTouchUpEvent != null )
			{
				OnTouchUpEvent( eventData );
			}

			SwipeDirection direction = GetSwipeDirection( eventData.position - eventData.pressPosition );
			if ( direction == SwipeDirection.Left || direction == SwipeDirection.Right )
			{
				if ( OnSwipeLeftRightEvent != null )
				{
					OnSwipeLeftRightEvent( eventData, direction );
				}
			}
			else if ( direction != SwipeDirection.None && OnSwipeUpDownEvent != null )
			{
				OnSwipeUpDownEvent( eventData, direction );
			}
		}

		public SwipeDirection GetSwipeDirection( Vector2 movement )
		{
			if ( movement.magnitude < minimumSwipeDistance )
			{
				return SwipeDirection.None;
			}
			if ( Mathf.Abs( movement.x ) > Mathf.Abs( movement.y ) )
			{
				return movement.x > 0f ? SwipeDirection.Right : SwipeDirection.Left;
			}
			return movement.y > 0f ? SwipeDirection.Up : SwipeDirection.Down;
		}

		private void OnDisable()
		{
			touches.Clear();
		}
	}
}
