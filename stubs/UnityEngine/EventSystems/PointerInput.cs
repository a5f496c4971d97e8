// Stand-in for Unity (UnityEngine.EventSystems): the entry through which the host and tests deliver pointer input the way the EventSystem's input module does.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Delivers a click or a drag to an object's handler interfaces as Unity's EventSystem does: each event goes to the
	/// first object up the hierarchy that handles it (ExecuteEvents.ExecuteHierarchy rules). A position-only call picks
	/// the topmost UI raycast target under the point (EventSystem.RaycastAll). Each step also feeds UnityEngine.Input
	/// (mouse button 0 and touch 0), so code reading Input sees the same pointer; to hold a press over frames, call
	/// Press, run frames (EngineLoop.Frame), Move, run frames, then Release.
	/// </summary>
	public static class PointerInput
	{
		/// <summary>The data of the last delivered press, for a caller that wants to look at it.</summary>
		public static PointerEventData Last { get; private set; }

		/// <summary>Down, up and click on target; returns the object that took the click, or null.</summary>
		public static GameObject Click( GameObject target ) { return Click( target, Vector2.zero ); }

		/// <summary>Clicks the topmost UI raycast target under the screen position; null when nothing is there.</summary>
		public static GameObject Click( Vector2 position )
		{
			GameObject target = TopmostAt( position );
			return target != null ? Click( target, position ) : null;
		}

		public static GameObject Click( GameObject target, Vector2 position )
		{
			PointerEventData data = Press( target, position );
			return Release( data );
		}

		/// <summary>Pointer down on target: OnPointerDown up the hierarchy; the press goes to the down handler or else the click handler.</summary>
		public static PointerEventData Press( GameObject target, Vector2 position )
		{
			var data = new PointerEventData( EventSystem.current )
			{
				position = position,
				pressPosition = position,
				eligibleForClick = true,
				clickCount = 1,
				pointerCurrentRaycast = new RaycastResult { gameObject = target, screenPosition = position },
			};
			Last = data;
			Feed( position, Vector2.zero, TouchPhase.Began );
			GameObject pressed = ExecuteEvents.ExecuteHierarchy( target, data, ExecuteEvents.pointerDownHandler );
			data.pointerPress = pressed != null ? pressed : ExecuteEvents.GetEventHandler<IPointerClickHandler>( target );
			data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>( target );
			return data;
		}

		/// <summary>Pointer up: OnPointerUp to the pressed object, then OnPointerClick when the press was not a drag and the pointer is still over the pressed object's click handler.</summary>
		public static GameObject Release( PointerEventData data )
		{
			GameObject clicked = null;
			Feed( data.position, Vector2.zero, TouchPhase.Ended );
			ExecuteEvents.Execute( data.pointerPress, data, ExecuteEvents.pointerUpHandler );
			GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>( data.pointerCurrentRaycast.gameObject );
			if( data.eligibleForClick && data.pointerPress != null && data.pointerPress == clickHandler )
			{
				ExecuteEvents.Execute( data.pointerPress, data, ExecuteEvents.pointerClickHandler );
				clicked = data.pointerPress;
			}
			if( data.dragging )
				ExecuteEvents.Execute( data.pointerDrag, data, ExecuteEvents.endDragHandler );
			data.eligibleForClick = false;
			data.pointerPress = null;
			data.dragging = false;
			data.pointerDrag = null;
			return clicked;
		}

		/// <summary>
		/// Press at from on target, move to to in steps (each step's delta in the data), then release. Once the pointer has
		/// moved past EventSystem.pixelDragThreshold the drag begins: OnBeginDrag, then OnDrag per step, OnEndDrag on release,
		/// and no click.
		/// </summary>
		public static void Drag( GameObject target, Vector2 from, Vector2 to, int steps )
		{
			PointerEventData data = Press( target, from );
			steps = Mathf.Max( 1, steps );
			for( int i = 1; i <= steps; i++ )
				Move( data, Vector2.Lerp( from, to, i / (float)steps ) );
			Release( data );
		}

		/// <summary>The pressed pointer moves to position: the drag begins once past the drag threshold, then each move is an OnDrag.</summary>
		public static void Move( PointerEventData data, Vector2 position )
		{
			data.delta = position - data.position;
			data.position = position;
			Feed( position, data.delta, TouchPhase.Moved );
			if( data.pointerDrag == null )
				return;
			int threshold = EventSystem.current != null ? EventSystem.current.pixelDragThreshold : 0;
			if( !data.dragging && ( position - data.pressPosition ).sqrMagnitude >= threshold * threshold )
			{
				ExecuteEvents.Execute( data.pointerDrag, data, ExecuteEvents.beginDragHandler );
				data.dragging = true;
				data.eligibleForClick = false;
			}
			if( data.dragging )
				ExecuteEvents.Execute( data.pointerDrag, data, ExecuteEvents.dragHandler );
		}

		private static void Feed( Vector2 position, Vector2 delta, TouchPhase phase )
		{
			Input.FeedMouse( position, 0, phase != TouchPhase.Ended );
			Input.FeedTouches( new Touch { fingerId = 0, position = position, rawPosition = position, deltaPosition = delta, tapCount = 1, phase = phase } );
		}

		private static GameObject TopmostAt( Vector2 position )
		{
			if( EventSystem.current == null )
				return null;
			var results = new List<RaycastResult>();
			EventSystem.current.RaycastAll( new PointerEventData( EventSystem.current ) { position = position }, results );
			return results.Count > 0 ? results[0].gameObject : null;
		}
	}
}
