using UnityEngine;

namespace Pelsara.Framework.Attributes
{
	/// <summary>
	/// Keeps a serialized field out of the inspector, or, given a bool field's name, while that field holds the given value.
	/// </summary>
	public class HideAttribute : PropertyAttribute
	{
		public string FieldName { get; private set; }
		public bool Value { get; private set; }

		public HideAttribute()
		{
		}

		public HideAttribute( string fieldName, bool value )
		{
			FieldName = fieldName;
			Value = value;
		}
	}
}
