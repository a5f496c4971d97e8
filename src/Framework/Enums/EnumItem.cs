using FullSerializer;
using UnityEngine;

namespace Pelsara.Framework.Enums
{
	/// <summary>
	/// One value of an enum asset: a data asset of its own, known by a GUID that stays the same
	/// when it is renamed. Its name may hold a category path ("Category/Item"): FullName is the
	/// whole name, Name the part after the last '/'.
	/// Saved data refers to it by its GUID (EnumItemConverter), so it is read back as the registry's item.
	/// </summary>
	[fsObject( Converter = typeof( EnumItemConverter ) )]
	public class EnumItem : ScriptableObject
	{
		[SerializeField]
		private string guid;

		private EnumBase parentEnum;

		public string EnumItemGuid
		{
			get { return guid; }
		}

		/// <summary>
		/// The enum asset that holds this item.
		/// </summary>
		public EnumBase ParentEnum
		{
			get { return parentEnum; }
		}

		public string FullName
		{
			get { return name; }
		}

		public string Name
		{
			get
			{
				var fullName = name ?? string.Empty;
				return fullName.Substring( fullName.LastIndexOf( '/' ) + 1 );
			}
		}

		internal void Initialize( string itemGuid, string itemName )
		{
			guid = itemGuid;
			name = itemName;
		}

		internal void SetParentEnum( EnumBase enumAsset )
		{
			parentEnum = enumAsset;
		}

		/// <summary>
		/// An item made without a GUID gets a new one.
		/// </summary>
		protected virtual void OnValidate()
		{
			if( string.IsNullOrEmpty( guid ) )
			{
				guid = System.Guid.NewGuid().ToString( "N" );
			}
		}

		public override string ToString()
		{
			return FullName;
		}
	}
}
