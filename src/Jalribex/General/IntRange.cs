/*
 * Integer range whose random pick includes both ends.
 */
using System;
using UnityEngine;

namespace Pelsara.Jalribex.General
{
	[Serializable]
	public class IntRange : ValueRange< int >
	{
		public IntRange() {}
		public IntRange( int min, int max ) : base( min, max ) {}
		
		public override int Random
		{
			// Unity's int Random.Range excludes its upper bound, so the +1 makes Max reachable.
			// For example, 1..3 can yield 1, 2 or 3, although IntervalLength reports 2.
			get { return UnityEngine.Random.Range( Min, Max + 1 ); }
		}

		public override int IntervalLength
		{
			get { return Max - Min; }
		}
	}
}
