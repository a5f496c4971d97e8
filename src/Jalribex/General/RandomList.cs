using System.Collections.Generic;

namespace Pelsara.Jalribex.General
{
	/// <summary>
	/// Used to pick random objects, with controllable chance for each item
	/// </summary>
	public class RandomList< T >
	{
		/// <summary>
		/// Each item is stored once per unit of chance, so memory grows with the sum of all
		/// chances.
		/// </summary>
		private List< T > tableItems = new List< T >();

		/// <param name="chance">Amount of times the value should appear in the table</param>
		/// <param name="value">The value that should appear in the table</param>
		public void Add( int chance, T value )
		{
			// A chance of zero or less adds nothing; Add(3, a) plus Add(1, b) picks a three times
			// in four.
			for( var i = 0; i < chance; i++ )
			{
				tableItems.Add( value );
			}
		}

		public T ChooseRandom()
		{
			return tableItems.Random();
		}
	}
}
