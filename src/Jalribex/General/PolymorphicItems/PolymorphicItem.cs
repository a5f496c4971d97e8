/*
 * Lets Unity serialize a list of differently typed objects by wrapping each one in a
 * PolymorphicItem subclass. PolymorphicItemList stores those wrappers and presents their Content
 * through IList. Only appending, indexed reads, Count, Contains, IndexOf and enumeration work;
 * every other mutating or copying member throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Jalribex.General.PolymorphicItems
{
	[Serializable]
	public abstract class PolymorphicItem
	{}

	///<summary>
	/// This is the actual embedded item combining class and data.
	///</summary>
	[Serializable]
	public abstract class PolymorphicItem<PolymorphicType> : PolymorphicItem
	{
		public abstract PolymorphicType Content { get; set; }
	}

	///<summary>
	/// This is the list class exposed to the user. The user uses the PolymorphicClass type directly as
	/// whitelisted by PolymorphicItemType
	///</summary>
	[Serializable]
	public class PolymorphicItemList< PolymorphicClass, PolymorphicItemType > : IList< PolymorphicClass > where PolymorphicClass : class where PolymorphicItemType : PolymorphicItem<PolymorphicClass>, new()
	{
		[SerializeField]
		private List< PolymorphicItemType > items = new List< PolymorphicItemType >();
		
		public PolymorphicClass this[ int index ]
		{
			get
			{
				var item = items[ index ];
				return item.Content;
			}
			set { throw new NotSupportedException(); }
		}

		public int Count { get { return items.Count; } }
		public bool IsReadOnly { get { return true; } }

		public void Add( PolymorphicClass item )
		{
			// Null items are silently ignored, so Count does not grow.
			if( item == null )
			{
				return;
			}

			var wrappedItem = new PolymorphicItemType();
			wrappedItem.Content = item;
			
			items.Add( wrappedItem );
		}

		public void Clear()
		{
			throw new NotSupportedException();
		}

		public bool Contains( PolymorphicClass item )
		{
			// Because PolymorphicClass is constrained only to class, == here is a reference
			// comparison. Contains and IndexOf match the same instance, not an equal copy.
			return items.Any( r => r.Content == item );
		}

		public void CopyTo( PolymorphicClass[] array, int arrayIndex )
		{
			throw new NotSupportedException();
		}

		public IEnumerator< PolymorphicClass > GetEnumerator()
		{
			return items.Select( r => r.Content ).GetEnumerator();
		}

		public int IndexOf( PolymorphicClass item )
		{
			for( int i = 0; i < items.Count; i++ )
			{
				var current = items[ i ];
				if( current.Content == item )
				{
					return i;
				}
			}

			// Returns -1 when no wrapper holds the item, following the IList convention.
			return -1;
		}

		public void Insert( int index, PolymorphicClass item )
		{
			throw new NotSupportedException();
		}

		public bool Remove( PolymorphicClass item )
		{
			throw new NotSupportedException();
		}

		public void RemoveAt( int index )
		{
			throw new NotSupportedException();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return items.Select( r => r.Content ).GetEnumerator();
		}
	}
}
