// Stand-in for Unity (UnityEngine.UI): Graphic and MaskableGraphic, the drawn UI elements: color and raycast target kept, nothing drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[RequireComponent( typeof( RectTransform ) )]
	public abstract class Graphic : UIBehaviour
	{
		/// <summary>The enabled graphics, for EventSystem.RaycastAll.</summary>
		internal static readonly List<Graphic> Live = new List<Graphic>();

		[SerializeField] private Color m_Color = Color.white;
		[SerializeField] private bool m_RaycastTarget = true;

		public virtual Color color { get { return m_Color; } set { if( m_Color != value ) { m_Color = value; SetVerticesDirty(); } } }
		public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		internal Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

		/// <summary>Called when what the graphic draws with (texture, sprite) changes.</summary>
		public virtual void SetMaterialDirty() { }

		/// <summary>Called when what the graphic draws (color, text, fill) changes.</summary>
		public virtual void SetVerticesDirty() { }

		private UnityAction onDirtyLayout;

		/// <summary>Called when the graphic's layout size may have changed (text, font size); tells the registered callbacks.</summary>
		public virtual void SetLayoutDirty() { onDirtyLayout?.Invoke(); }
		public void RegisterDirtyLayoutCallback( UnityAction action ) { onDirtyLayout += action; }
		public void UnregisterDirtyLayoutCallback( UnityAction action ) { onDirtyLayout -= action; }

		protected virtual void OnEnable() { Live.Remove( this ); Live.Add( this ); }
		protected virtual void OnDisable() { Live.Remove( this ); }

		/// <summary>False when a CanvasGroup on the way up turns raycasts off (up to one that ignores its parents).</summary>
		internal bool BlocksRaycasts()
		{
			for( Transform t = transform; t != null; t = t.parent )
			{
				var group = t.GetComponent<CanvasGroup>();
				if( group == null || !group.enabled )
					continue;
				if( !group.blocksRaycasts )
					return false;
				if( group.ignoreParentGroups )
					return true;
			}
			return true;
		}

		/// <summary>Whether the screen point falls in the graphic's rectangle, through its canvas's camera unless the canvas overlays the screen.</summary>
		internal bool Contains( Vector2 screenPoint )
		{
			var corners = new Vector3[4];
			rectTransform.GetWorldCorners( corners );
			Canvas root = canvas != null ? canvas.rootCanvas : null;
			Camera camera = root != null && root.renderMode != RenderMode.ScreenSpaceOverlay ? ( root.worldCamera != null ? root.worldCamera : Camera.main ) : null;
			Vector2 min = new Vector2( float.MaxValue, float.MaxValue ), max = new Vector2( float.MinValue, float.MinValue );
			foreach( Vector3 corner in corners )
			{
				Vector2 p = camera != null ? (Vector2)camera.WorldToScreenPoint( corner ) : (Vector2)corner;
				min = Vector2.Min( min, p );
				max = Vector2.Max( max, p );
			}
			return screenPoint.x >= min.x && screenPoint.x <= max.x && screenPoint.y >= min.y && screenPoint.y <= max.y;
		}

		/// <summary>Orders graphics as they are drawn: a higher canvas sortingOrder on top, else the later in the hierarchy on top.</summary>
		internal static int CompareDrawOrder( Graphic a, Graphic b )
		{
			Canvas ca = a.canvas, cb = b.canvas;
			int sa = ca != null ? ca.sortingOrder : 0, sb = cb != null ? cb.sortingOrder : 0;
			if( sa != sb )
				return sa.CompareTo( sb );
			List<int> pa = Path( a.transform ), pb = Path( b.transform );
			for( int i = 0; i < pa.Count && i < pb.Count; i++ )
			{
				if( pa[i] != pb[i] )
					return pa[i].CompareTo( pb[i] );
			}
			return pa.Count.CompareTo( pb.Count );
		}

		private static List<int> Path( Transform t )
		{
			var path = new List<int>();
			for( ; t != null; t = t.parent )
				path.Insert( 0, t.parent != null ? t.GetSiblingIndex() : EngineLoop.SceneRoots().IndexOf( t.gameObject ) );
			return path;
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}
}
