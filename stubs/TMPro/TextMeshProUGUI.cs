// Stand-in for TextMesh Pro (TMPro): a text component that keeps its text; nothing is drawn.
using UnityEngine;

namespace TMPro
{
	public class TextMeshProUGUI : MonoBehaviour
	{
		[SerializeField]
		private string m_text = string.Empty;

		public string text
		{
			get { return m_text; }
			set { m_text = value; }
		}
	}
}
