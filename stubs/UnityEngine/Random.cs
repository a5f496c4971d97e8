// Stand-in for Unity (UnityEngine): Random, a seedable generator (Range int max exclusive, float max inclusive).
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();
		static int s_Seed;

		public static int seed { get { return s_Seed; } set { InitState( value ); } }
		/// <summary>
		/// A given seed yields System.Random's sequence here, not the numbers Unity produces for
		/// that seed.
		/// </summary>
		public static void InitState( int seed ) { s_Seed = seed; s_Random = new System.Random( seed ); }

		public static float value { get { return (float)( s_Random.Next( 0, 16777217 ) / 16777216.0 ); } }
		public static float Range( float min, float max ) { return min + ( max - min ) * value; }
		public static int Range( int min, int max ) { return min < max ? s_Random.Next( min, max ) : min; }
		public static Vector2 insideUnitCircle
		{
			get
			{
				float angle = Range( 0f, 2f * Mathf.PI ), radius = Mathf.Sqrt( value );
				return new Vector2( Mathf.Cos( angle ) * radius, Mathf.Sin( angle ) * radius );
			}
		}
		public static Vector3 onUnitSphere
		{
			get
			{
				float z = Range( -1f, 1f ), angle = Range( 0f, 2f * Mathf.PI ), r = Mathf.Sqrt( 1f - z * z );
				return new Vector3( r * Mathf.Cos( angle ), r * Mathf.Sin( angle ), z );
			}
		}
		public static Vector3 insideUnitSphere { get { return onUnitSphere * Mathf.Pow( value, 1f / 3f ); } }
		public static Quaternion rotation { get { return Quaternion.Euler( Range( 0f, 360f ), Range( 0f, 360f ), Range( 0f, 360f ) ); } }
		public static Color ColorHSV() { return Color.HSVToRGB( value, value, value ); }
	}
}
