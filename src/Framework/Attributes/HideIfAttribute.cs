using UnityEngine;

namespace Pelsara.Framework.Attributes
{
	/// <summary>
	/// Hides the field in the inspector while the named bool field holds the given value.
	/// </summary>
	public class HideIfAttribute : PropertyAttribute
	{
		public string FieldName { get; private set; }
		public bool Value { get; private set; }

		public HideIfAttribute( string fieldName, bool value )
		{
			FieldName = fieldName;
			Value = value;
		}
	}
}
