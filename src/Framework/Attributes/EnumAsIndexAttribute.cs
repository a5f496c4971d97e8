using System;
using UnityEngine;

namespace Pelsara.Framework.Attributes
{
	/// <summary>
	/// Marks an array field as indexed by the values of an enum: element i belongs to the value
	/// whose integer is i, and the inspector labels it with that value's name.
	/// </summary>
	public class EnumAsIndexAttribute : PropertyAttribute
	{
		public Type EnumType { get; private set; }

		public EnumAsIndexAttribute( Type enumType )
		{
			EnumType = enumType;
		}
	}
}
