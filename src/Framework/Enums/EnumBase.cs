using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Enums
{
	/// <summary>
	/// An enum asset, whatever its item type: its GUID and its items by GUID. EnumRegistry hands
	/// these out; Enum&lt;T&gt; is the typed list.
	/// </summary>
	public abstract class EnumBase : ScriptableObject
	{
		[SerializeField]
		private string guid;

		public string EnumGuid
		{
			get { return guid; }
		}

		/// <summary>
		/// The item with the given GUID, or null when this enum holds none.
		/// </summary>
		public EnumItem GetEnumItem( string itemGuid )
		{
			foreach( var item in GetItems() )
			{
				if( item != null && item.EnumItemGuid == itemGuid )
				{
					return item;
				}
			}
			return null;
		}

		protected abstract IEnumerable<EnumItem> GetItems();

		internal abstract void SetItems( string enumGuid, IList<EnumItem> items );

		internal void SetGuid( string enumGuid )
		{
			guid = enumGuid;
		}

		/// <summary>
		/// Points each item back at this asset once it is loaded.
		/// </summary>
		protected virtual void OnEnable()
		{
			foreach( var item in GetItems() )
			{
				if( item != null )
				{
					item.SetParentEnum( this );
				}
			}
		}
	}
}
