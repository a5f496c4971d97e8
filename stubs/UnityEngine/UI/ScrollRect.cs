// Stand-in for Unity (UnityEngine.UI): ScrollRect: moves its content by drags and by velocity (with inertia), kept inside the viewport; normalized position computed from the rectangles.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		[SerializeField] private RectTransform m_Content;
		[SerializeField] private RectTransform m_Viewport;
		[SerializeField] private bool m_Horizontal = true;
		[SerializeField] private bool m_Vertical = true;
		[SerializeField] private bool m_Inertia = true;
		[SerializeField] private float m_DecelerationRate = 0.135f;

		private Vector2 m_Velocity;
		private bool m_Dragging;

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

		private RectTransform ViewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

		/// <summary>0 to 1 per axis: x from the content's left edge at the view's left to its right edge at the view's right; y from bottom (0) to top (1).</summary>
		public Vector2 normalizedPosition
		{
			get { return new Vector2( Normalized( 0 ), Normalized( 1 ) ); }
			set { SetNormalized( 0, value.x ); SetNormalized( 1, value.y ); }
		}

		/// <summary>The content's rectangle in the view's space (scale left out).</summary>
		private Rect ContentInView()
		{
			Rect r = m_Content.rect;
			Vector3 offset = ViewRect.InverseTransformPoint( m_Content.position );
			return new Rect( r.x + offset.x, r.y + offset.y, r.width, r.height );
		}

		private float Normalized( int axis )
		{
			if( m_Content == null )
				return 0f;
			Rect view = ViewRect.rect, c = ContentInView();
			float hidden = c.size[axis] - view.size[axis];
			if( hidden <= 0f )
				return c.min[axis] > view.min[axis] ? 1f : 0f;
			return ( view.min[axis] - c.min[axis] ) / hidden;
		}

		private void SetNormalized( int axis, float value )
		{
			if( m_Content == null )
				return;
			Rect view = ViewRect.rect, c = ContentInView();
			float hidden = c.size[axis] - view.size[axis];
			float wantedMin = view.min[axis] - value * hidden;
			Move( axis, wantedMin - c.min[axis] );
		}

		private void Move( int axis, float by )
		{
			Vector2 p = m_Content.anchoredPosition;
			p[axis] += by;
			m_Content.anchoredPosition = p;
		}

		/// <summary>Keeps the content covering the view on an axis where it is larger, at the view's top/left where it is smaller; true when it had to be moved.</summary>
		private bool Clamp( int axis )
		{
			Rect view = ViewRect.rect, c = ContentInView();
			float by = 0f;
			if( c.size[axis] <= view.size[axis] )
				by = axis == 0 ? view.min[axis] - c.min[axis] : view.max[axis] - c.max[axis];
			else if( c.min[axis] > view.min[axis] )
				by = view.min[axis] - c.min[axis];
			else if( c.max[axis] < view.max[axis] )
				by = view.max[axis] - c.max[axis];
			if( Mathf.Abs( by ) < 0.0001f )
				return false;
			Move( axis, by );
			return true;
		}

		protected virtual void LateUpdate()
		{
			if( m_Content == null || m_Dragging )
				return;
			float dt = Time.unscaledDeltaTime;
			for( int axis = 0; axis < 2; axis++ )
			{
				if( !( axis == 0 ? m_Horizontal : m_Vertical ) )
				{
					m_Velocity[axis] = 0f;
					continue;
				}
				if( m_Velocity[axis] != 0f )
				{
					Move( axis, m_Velocity[axis] * dt );
					m_Velocity[axis] = m_Inertia ? m_Velocity[axis] * Mathf.Pow( m_DecelerationRate, dt ) : 0f;
					if( Mathf.Abs( m_Velocity[axis] ) < 1f ) m_Velocity[axis] = 0f;
				}
				if( Clamp( axis ) )
					m_Velocity[axis] = 0f;
			}
		}

		public virtual void OnBeginDrag( PointerEventData eventData )
		{
			m_Dragging = true;
			m_Velocity = Vector2.zero;
		}

		/// <summary>Moves the content with the pointer on the enabled axes.</summary>
		public virtual void OnDrag( PointerEventData eventData )
		{
			if( m_Content == null )
				return;
			if( m_Horizontal ) Move( 0, eventData.delta.x );
			if( m_Vertical ) Move( 1, eventData.delta.y );
			float dt = Time.unscaledDeltaTime;
			if( dt > 0f )
				m_Velocity = new Vector2( m_Horizontal ? eventData.delta.x / dt : 0f, m_Vertical ? eventData.delta.y / dt : 0f );
		}

		public virtual void OnEndDrag( PointerEventData eventData ) { m_Dragging = false; }
	}
}
