// Stand-in for Unity (UnityEngine.UI): Text, a UI label: text, font, size, alignment and best-fit kept; the best-fit size is estimated from the rectangle.
using System;

namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		[SerializeField] private string m_Text = "";
		[SerializeField] private Font m_Font;
		[SerializeField] private int m_FontSize = 14;
		[SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
		[SerializeField] private bool m_BestFit;
		[SerializeField] private int m_MinSize = 10;
		[SerializeField] private int m_MaxSize = 40;

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? "";
				if( m_Text == value ) return;
				m_Text = value;
				SetVerticesDirty();
				SetLayoutDirty();
			}
		}

		public Font font { get { return m_Font; } set { if( m_Font != value ) { m_Font = value; SetLayoutDirty(); } } }
		public int fontSize { get { return m_FontSize; } set { if( m_FontSize != value ) { m_FontSize = value; SetLayoutDirty(); } } }
		public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; SetVerticesDirty(); } }
		public bool resizeTextForBestFit { get { return m_BestFit; } set { m_BestFit = value; SetLayoutDirty(); } }

		public TextGenerator cachedTextGenerator { get { return new TextGenerator( BestFitSize() ); } }

		/// <summary>
		/// The largest size from the best-fit range at which the text fits the rectangle, counting a glyph half as wide
		/// as the size and a line as tall as it; the font size when best fit is off.
		/// </summary>
		private int BestFitSize()
		{
			if( !m_BestFit )
				return m_FontSize;
			Rect r = rectTransform.rect;
			for( int size = m_MaxSize; size > m_MinSize; size-- )
			{
				int perLine = Math.Max( 1, (int)( r.width / ( size * 0.5f ) ) );
				int lines = 0;
				foreach( string line in m_Text.Split( '\n' ) )
					lines += Math.Max( 1, ( line.Length + perLine - 1 ) / perLine );
				if( lines * size <= r.height )
					return size;
			}
			return m_MinSize;
		}
	}
}
