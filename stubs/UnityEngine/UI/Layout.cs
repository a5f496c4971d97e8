// Stand-in for Unity (UnityEngine.UI): layout and effect components (LayoutElement, layout groups, AspectRatioFitter, Shadow, Mask): settings kept, no layout pass or drawing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class LayoutElement : UIBehaviour
	{
		[SerializeField] private float m_MinWidth = -1f;
		[SerializeField] private float m_MinHeight = -1f;
		[SerializeField] private float m_PreferredWidth = -1f;
		[SerializeField] private float m_PreferredHeight = -1f;
		[SerializeField] private float m_FlexibleHeight = -1f;

		public float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }
		public float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
		public float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
		public float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
		public float flexibleHeight { get { return m_FlexibleHeight; } set { m_FlexibleHeight = value; } }
	}

	/// <summary>
	/// No layout pass runs here, so children keep their rectangles, unlike Unity, where layout
	/// groups arrange them.
	/// </summary>
	[RequireComponent( typeof( RectTransform ) )]
	public abstract class LayoutGroup : UIBehaviour
	{
	}

	public class HorizontalLayoutGroup : LayoutGroup
	{
	}

	public class VerticalLayoutGroup : LayoutGroup
	{
	}

	public class AspectRatioFitter : UIBehaviour
	{
		[SerializeField] private float m_AspectRatio = 1f;

		/// <summary>Width over height.</summary>
		public float aspectRatio { get { return m_AspectRatio; } set { m_AspectRatio = value; } }
	}

	public class Shadow : UIBehaviour
	{
		[SerializeField] private Vector2 m_EffectDistance = new Vector2( 1f, -1f );

		public Vector2 effectDistance { get { return m_EffectDistance; } set { m_EffectDistance = value; } }
	}

	/// <summary>
	/// Nothing is clipped here, unlike Unity's Mask, which hides children outside its rectangle.
	/// </summary>
	public class Mask : UIBehaviour
	{
	}
}
