/*
 * Serializable min and max pair for value types. Subclasses supply the random pick and the
 * interval length.
 */
using System;
using UnityEngine;

namespace Pelsara.Jalribex.General
{
	[Serializable]
	public abstract class ValueRange< T > where T : struct
	{
		[SerializeField]
		private T min;
		[SerializeField]
		private T max;
		
		/// <summary>
		/// The parameterless constructor leaves both bounds at default(T). No order between Min and
		/// Max is enforced.
		/// </summary>
		public ValueRange() {}

		public ValueRange( T min, T max )
		{
			this.min = min;
			this.max = max;
		}
		
		public T Min
		{
			get { return min; }
			set { min = value; }
		}
		
		public T Max
		{
			get { return max; }
			set { max = value; }
		}

		public abstract T Random { get; }

		public abstract T IntervalLength { get; }
	}
}
