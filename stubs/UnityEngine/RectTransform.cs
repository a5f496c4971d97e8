// Stand-in for Unity (UnityEngine): RectTransform, the UI layout rectangle: anchors, pivot, sizeDelta and
// anchoredPosition kept, rect and local position computed from them and the parent's rect.
using System;

namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }
		public enum Edge { Left, Right, Top, Bottom }

		Vector2 m_AnchorMin = new Vector2( 0.5f, 0.5f ), m_AnchorMax = new Vector2( 0.5f, 0.5f );
		Vector2 m_Pivot = new Vector2( 0.5f, 0.5f ), m_SizeDelta = new Vector2( 100f, 100f );
		Vector2 m_AnchoredPosition;

		public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; hasChanged = true; } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; hasChanged = true; } }
		public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; hasChanged = true; } }
		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; hasChanged = true; } }
		public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; hasChanged = true; } }
		public Vector3 anchoredPosition3D
		{
			get { return new Vector3( m_AnchoredPosition.x, m_AnchoredPosition.y, m_LocalPosition.z ); }
			set { m_AnchoredPosition = value; m_LocalPosition.z = value.z; hasChanged = true; }
		}

		// The pivot's place in the parent: the anchor reference point plus anchoredPosition.
		public override Vector3 localPosition
		{
			get { Vector2 p = AnchorReference() + m_AnchoredPosition; return new Vector3( p.x, p.y, m_LocalPosition.z ); }
			set { m_AnchoredPosition = (Vector2)value - AnchorReference(); m_LocalPosition.z = value.z; hasChanged = true; }
		}

		Rect ParentRect() { return m_Parent is RectTransform p ? p.rect : new Rect( 0f, 0f, 0f, 0f ); }
		Vector2 AnchorReference()
		{
			Rect parentRect = ParentRect();
			Vector2 anchor = new Vector2( Mathf.LerpUnclamped( m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x ), Mathf.LerpUnclamped( m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y ) );
			return parentRect.position + Vector2.Scale( parentRect.size, anchor );
		}

		public Rect rect
		{
			get
			{
				Vector2 size = Vector2.Scale( ParentRect().size, m_AnchorMax - m_AnchorMin ) + m_SizeDelta;
				return new Rect( -m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y );
			}
		}
		public Vector2 offsetMin
		{
			get { return m_AnchoredPosition - Vector2.Scale( m_SizeDelta, m_Pivot ); }
			set
			{
				Vector2 offset = value - offsetMin;
				sizeDelta -= offset;
				anchoredPosition += Vector2.Scale( offset, Vector2.one - m_Pivot );
			}
		}
		public Vector2 offsetMax
		{
			get { return m_AnchoredPosition + Vector2.Scale( m_SizeDelta, Vector2.one - m_Pivot ); }
			set
			{
				Vector2 offset = value - offsetMax;
				sizeDelta += offset;
				anchoredPosition += Vector2.Scale( offset, m_Pivot );
			}
		}

		public void SetSizeWithCurrentAnchors( Axis axis, float size )
		{
			int i = (int)axis;
			Vector2 delta = m_SizeDelta;
			delta[i] = size - ParentRect().size[i] * ( m_AnchorMax[i] - m_AnchorMin[i] );
			sizeDelta = delta;
		}
		public void SetInsetAndSizeFromParentEdge( Edge edge, float inset, float size )
		{
			int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
			bool end = edge == Edge.Top || edge == Edge.Right;
			float anchor = end ? 1f : 0f;
			Vector2 min = m_AnchorMin, max = m_AnchorMax, delta = m_SizeDelta, pos = m_AnchoredPosition;
			min[axis] = anchor; max[axis] = anchor;
			delta[axis] = size;
			pos[axis] = end ? -inset - size * ( 1f - m_Pivot[axis] ) : inset + size * m_Pivot[axis];
			anchorMin = min; anchorMax = max; sizeDelta = delta; anchoredPosition = pos;
		}
		/// <summary>
		/// A null or short array throws here, and so does GetWorldCorners through this call; Unity
		/// logs an error and leaves the array unchanged.
		/// </summary>
		public void GetLocalCorners( Vector3[] fourCornersArray )
		{
			Rect r = rect;
			fourCornersArray[0] = new Vector3( r.xMin, r.yMin, 0f );
			fourCornersArray[1] = new Vector3( r.xMin, r.yMax, 0f );
			fourCornersArray[2] = new Vector3( r.xMax, r.yMax, 0f );
			fourCornersArray[3] = new Vector3( r.xMax, r.yMin, 0f );
		}
		public void GetWorldCorners( Vector3[] fourCornersArray )
		{
			GetLocalCorners( fourCornersArray );
			for( int i = 0; i < 4; i++ ) fourCornersArray[i] = TransformPoint( fourCornersArray[i] );
		}
	}
}
