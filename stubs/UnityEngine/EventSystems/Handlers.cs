// Stand-in for Unity (UnityEngine.EventSystems): the pointer handler interfaces and ExecuteEvents, which finds and calls them.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown( PointerEventData eventData ); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp( PointerEventData eventData ); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick( PointerEventData eventData ); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag( PointerEventData eventData ); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag( PointerEventData eventData ); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag( PointerEventData eventData ); }

	/// <summary>Calls a handler interface on an object's active, enabled components, as the EventSystem does.</summary>
	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>( T1 handler, BaseEventData eventData );

		public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = ( h, d ) => h.OnPointerDown( (PointerEventData)d );
		public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = ( h, d ) => h.OnPointerUp( (PointerEventData)d );
		public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = ( h, d ) => h.OnPointerClick( (PointerEventData)d );
		public static readonly EventFunction<IBeginDragHandler> beginDragHandler = ( h, d ) => h.OnBeginDrag( (PointerEventData)d );
		public static readonly EventFunction<IDragHandler> dragHandler = ( h, d ) => h.OnDrag( (PointerEventData)d );
		public static readonly EventFunction<IEndDragHandler> endDragHandler = ( h, d ) => h.OnEndDrag( (PointerEventData)d );

		private static List<T> Handlers<T>( GameObject target ) where T : IEventSystemHandler
		{
			var found = new List<T>();
			if( target == null || !target.activeInHierarchy )
				return found;
			foreach( Component component in target.GetComponents<Component>() )
			{
				if( !( component is T handler ) )
					continue;
				if( component is Behaviour behaviour && !behaviour.isActiveAndEnabled )
					continue;
				found.Add( handler );
			}
			return found;
		}

		/// <summary>Calls every handler of kind T on the target; true when there was one.</summary>
		public static bool Execute<T>( GameObject target, BaseEventData eventData, EventFunction<T> functor ) where T : IEventSystemHandler
		{
			List<T> handlers = Handlers<T>( target );
			// As Unity does: a handler's exception is logged and the others still run.
			foreach( T handler in handlers )
				try { functor( handler, eventData ); }
				catch( System.Exception e ) { Debug.LogException( e ); }
			return handlers.Count > 0;
		}

		/// <summary>The target or its nearest parent that has a handler of kind T, or null.</summary>
		public static GameObject GetEventHandler<T>( GameObject root ) where T : IEventSystemHandler
		{
			for( Transform t = root != null ? root.transform : null; t != null; t = t.parent )
			{
				if( Handlers<T>( t.gameObject ).Count > 0 )
					return t.gameObject;
			}
			return null;
		}

		/// <summary>Calls the handlers on the first object up the hierarchy that has any; returns that object.</summary>
		public static GameObject ExecuteHierarchy<T>( GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction ) where T : IEventSystemHandler
		{
			GameObject handlerObject = GetEventHandler<T>( root );
			Execute( handlerObject, eventData, callbackFunction );
			return handlerObject;
		}
	}
}
