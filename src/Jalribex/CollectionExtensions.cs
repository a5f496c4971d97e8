using System.Collections.Generic;

namespace Pelsara.Jalribex
{
	/// <summary>
	/// Random picks and resizing for lists and arrays, drawn with UnityEngine.Random.
	/// </summary>
	public static class CollectionExtensions
	{
		/// <summary>
		/// A uniformly drawn element; the default value for an empty list.
		/// </summary>
		public static T Random<T>( this IList<T> list )
		{
			if( list.Count == 0 )
			{
				return default( T );
			}
			return list[UnityEngine.Random.Range( 0, list.Count )];
		}

		/// <summary>
		/// Puts the elements in a random order, in place.
		/// </summary>
		public static void Shuffle<T>( this IList<T> list )
		{
			for( int i = list.Count - 1; i > 0; i-- )
			{
				int j = UnityEngine.Random.Range( 0, i + 1 );
				T swap = list[i];
				list[i] = list[j];
				list[j] = swap;
			}
		}

		/// <summary>
		/// Drops the elements past count, or adds new ones until there are count.
		/// </summary>
		public static void Resize<T>( this List<T> list, int count ) where T : new()
		{
			if( list.Count > count )
			{
				list.RemoveRange( count, list.Count - count );
			}
			while( list.Count < count )
			{
				list.Add( new T() );
			}
		}
	}
}
