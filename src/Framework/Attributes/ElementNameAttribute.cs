using UnityEngine;

namespace Pelsara.Framework.Attributes
{
	/// <summary>
	/// Labels the elements of an array field in the inspector as Name followed by the index plus
	/// StartIndexOffset ("Star 1", "Star 2"...).
	/// </summary>
	public class ElementNameAttribute : PropertyAttribute
	{
		public string Name { get; private set; }
		public int StartIndexOffset { get; set; }

		public ElementNameAttribute( string name )
		{
			Name = name;
		}
	}
}
