// Stand-in for Unity (UnityEngine.EventSystems): event data handed to the handler interfaces, and raycast results.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public BaseEventData( EventSystem eventSystem ) { this.eventSystem = eventSystem; }

		private readonly EventSystem eventSystem;
	}

	/// <summary>One pointer's state through a press: where it is, where it went down, what took the press and the drag.</summary>
	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData( EventSystem eventSystem ) : base( eventSystem ) { }

		public int pointerId { get; set; }
		public InputButton button { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public int clickCount { get; set; }
		public bool eligibleForClick { get; set; }
		public bool dragging { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
		public float distance;
		public Vector2 screenPosition;
	}
}
