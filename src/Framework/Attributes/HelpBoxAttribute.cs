using UnityEngine;

namespace Pelsara.Framework.Attributes
{
	/// <summary>
	/// Shows a help text above the field in the inspector.
	/// </summary>
	public class HelpBoxAttribute : PropertyAttribute
	{
		public string Message { get; private set; }

		public HelpBoxAttribute( string message )
		{
			Message = message;
		}
	}
}
