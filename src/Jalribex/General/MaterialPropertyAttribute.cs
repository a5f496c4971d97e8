using UnityEngine;

namespace Pelsara.Jalribex.General
{
	///<summary>
	/// Specifies types of shader properties which are valid choices for the tagged property.
	///</summary>
	public class MaterialPropertyAttribute : PropertyAttribute
	{
		/// <summary>
		/// Holds exactly the array passed to the constructor; it may be empty.
		/// </summary>
		private MaterialPropertyType[] types;
		
		///<summary>
		/// Constructs property attribute specifying shader property type filter.
		///</summary>
		///<param name="types">Types of shader properties which are valid values for the tagged field.</param>
		public MaterialPropertyAttribute( params MaterialPropertyType[] types )
		{
			this.types = types;
		}
		
		///<summary>
		/// Gets an array of shader property types (<see cref="MaterialPropertyType"/>) which are valid values for the
		/// selected property
		///</summary>
		public MaterialPropertyType[] Types
		{
			get { return types; }
		}
	}
}
