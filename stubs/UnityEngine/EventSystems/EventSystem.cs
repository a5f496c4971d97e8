// Stand-in for Unity (UnityEngine.EventSystems): the EventSystem (current, drag threshold, UI raycasts) and the raycaster components.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}

	public abstract class BaseRaycaster : UIBehaviour
	{
	}

	/// <summary>Raycasts the pointer into the 3D scene; the stand-in's pointer events reach UI graphics only (scene objects are tapped by path), so it adds no hits.</summary>
	public class PhysicsRaycaster : BaseRaycaster
	{
	}

	public class EventSystem : UIBehaviour
	{
		private static readonly List<EventSystem> systems = new List<EventSystem>();

		/// <summary>The last enabled EventSystem, as in Unity.</summary>
		public static EventSystem current { get { return systems.Count > 0 ? systems[systems.Count - 1] : null; } }

		/// <summary>Pixels a pointer must move before a press becomes a drag.</summary>
		public int pixelDragThreshold = 10;

		protected virtual void OnEnable() { systems.Remove( this ); systems.Add( this ); }
		protected virtual void OnDisable() { systems.Remove( this ); }

		/// <summary>
		/// The UI graphics under the pointer, topmost first: active, enabled raycast targets whose rectangle holds the
		/// position and that no CanvasGroup above them keeps from blocking raycasts.
		/// </summary>
		public void RaycastAll( PointerEventData eventData, List<RaycastResult> raycastResults )
		{
			raycastResults.Clear();
			var hits = new List<Graphic>();
			foreach( Graphic graphic in Graphic.Live )
			{
				if( graphic.raycastTarget && graphic.isActiveAndEnabled && graphic.BlocksRaycasts() && graphic.Contains( eventData.position ) )
					hits.Add( graphic );
			}
			hits.Sort( ( a, b ) => Graphic.CompareDrawOrder( b, a ) );
			foreach( Graphic graphic in hits )
				raycastResults.Add( new RaycastResult { gameObject = graphic.gameObject, screenPosition = eventData.position } );
		}
	}
}
