using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Framework.Enums
{
	/// <summary>
	/// An enum asset read as a list of its items, whatever their type.
	/// </summary>
	public abstract class Enum : EnumBase
	{
		public abstract int Count { get; }

		public EnumItem this[ int index ]
		{
			get { return GetItems().ElementAt( index ); }
		}
	}

	/// <summary>
	/// An enum asset whose items are T: it reads as the list of its items, in their order.
	/// </summary>
	public abstract class Enum<T> : Enum, IList<T> where T : EnumItem
	{
		[SerializeField]
		private List<T> items = new List<T>();

		/// <summary>
		/// The item with the given GUID, or null when this enum holds none.
		/// </summary>
		public new T GetEnumItem( string itemGuid )
		{
			return (T)base.GetEnumItem( itemGuid );
		}

		/// <summary>
		/// The loaded enum asset whose items are T, or null when none is loaded.
		/// </summary>
		public static Enum<T> Values
		{
			get { return EnumRegistry.GetEnum<T>(); }
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public new T this[ int index ]
		{
			get { return items[ index ]; }
			set { items[ index ] = value; }
		}

		public int IndexOf( T item )
		{
			return items.IndexOf( item );
		}

		public void Insert( int index, T item )
		{
			items.Insert( index, item );
		}

		public void RemoveAt( int index )
		{
			items.RemoveAt( index );
		}

		public void Add( T item )
		{
			items.Add( item );
		}

		public void Clear()
		{
			items.Clear();
		}

		public bool Contains( T item )
		{
			return items.Contains( item );
		}

		public void CopyTo( T[] array, int arrayIndex )
		{
			items.CopyTo( array, arrayIndex );
		}

		public bool Remove( T item )
		{
			return items.Remove( item );
		}

		public IEnumerator<T> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}

		protected override IEnumerable<EnumItem> GetItems()
		{
			return items;
		}

		internal override void SetItems( string enumGuid, IList<EnumItem> newItems )
		{
			SetGuid( enumGuid );
			items.Clear();
			for( int i = 0; i < newItems.Count; i++ )
			{
				items.Add( (T)newItems[ i ] );
				newItems[ i ].SetParentEnum( this );
			}
		}
	}
}
