// Stand-in for Unity (UnityEngine.UI): Image and RawImage: sprite, fill amount, texture and uv rectangle kept.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { if( m_Sprite != value ) { m_Sprite = value; SetMaterialDirty(); } } }

		/// <summary>How much of a filled image shows, clamped to 0..1.</summary>
		public float fillAmount { get { return m_FillAmount; } set { float v = Mathf.Clamp01( value ); if( m_FillAmount != v ) { m_FillAmount = v; SetVerticesDirty(); } } }

		/// <summary>Sizes the rectangle to the sprite's pixel size.</summary>
		public void SetNativeSize()
		{
			if( m_Sprite == null )
				return;
			RectTransform rt = rectTransform;
			rt.anchorMax = rt.anchorMin;
			rt.sizeDelta = new Vector2( m_Sprite.rect.width, m_Sprite.rect.height );
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] private Texture m_Texture;
		[SerializeField] private Rect m_UVRect = new Rect( 0f, 0f, 1f, 1f );

		public Texture texture { get { return m_Texture; } set { if( m_Texture != value ) { m_Texture = value; SetMaterialDirty(); } } }

		/// <summary>The part of the texture shown, in 0..1 texture coordinates.</summary>
		public Rect uvRect { get { return m_UVRect; } set { if( m_UVRect != value ) { m_UVRect = value; SetVerticesDirty(); } } }
	}
}
