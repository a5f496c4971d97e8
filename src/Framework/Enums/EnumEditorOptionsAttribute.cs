using UnityEngine;

namespace Pelsara.Framework.Enums
{
	/// <summary>
	/// How the inspector draws an enum item field.
	/// </summary>
	public enum EnumDrawType
	{
		DropDown,
		MultiDropDown
	}

	/// <summary>
	/// Inspector options for an enum item field: how it is drawn and which buttons it shows.
	/// </summary>
	public class EnumEditorOptionsAttribute : PropertyAttribute
	{
		public EnumDrawType DrawType { get; set; }
		public bool ShowAddButton { get; set; } = true;
		public bool ShowFindReferencesButton { get; set; } = true;

		public EnumEditorOptionsAttribute()
		{
		}

		public EnumEditorOptionsAttribute( EnumDrawType drawType )
		{
			DrawType = drawType;
		}
	}
}
