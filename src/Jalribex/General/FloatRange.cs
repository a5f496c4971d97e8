/*
 * Float range that adds clamping, averaging and normalization on top of ValueRange.
 */
using System;
using UnityEngine;

namespace Pelsara.Jalribex.General
{
	[Serializable]
	public class FloatRange : ValueRange< float >
	{
		public FloatRange() {}
		public FloatRange( float min, float max ) : base( min, max ) {}
		
		public override float Random
		{
			// Unity's float Random.Range includes both ends.
			get { return UnityEngine.Random.Range( Min, Max ); }
		}

		public override float IntervalLength
		{
			get { return Max - Min; }
		}

		public float Clamp( float value )
		{
			return Mathf.Clamp( value, Min, Max );
		}

		public float Average
		{
			get { return ( Min + Max ) / 2; }
		}

		/// <summary>
		/// Maps Min to 0 and Max to 1. With Min 2 and Max 6, a value of 8 gives (6-2)/4 = 1 when
		/// clamped and (8-2)/4 = 1.5 when not. When Min equals Max, the divisor is zero.
		/// </summary>
		public float Normalize( float value, bool clamp = true )
		{
			if( clamp )
			{
				return ( Clamp( value ) - Min ) / IntervalLength;
			}

			return ( value - Min ) / IntervalLength;
		}
	}
}
