// Stand-in for Unity (UnityEngine.UI): InputField, a text box the device's keyboard types into: its text kept, the end of an edit told to onEndEdit's listeners.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		public class SubmitEvent : UnityEvent<string> { }

		[SerializeField] private string m_Text = "";
		[SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();

		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }

		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
	}
}
