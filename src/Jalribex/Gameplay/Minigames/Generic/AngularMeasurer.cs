using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Generic
{
	/// <summary>
	/// Follows a point turning around a centre: each added point gives the signed angle in
	/// degrees (counter-clockwise positive) turned since the point before.
	/// </summary>
	public class AngularMeasurer
	{
		private readonly Vector2 center;
		private Vector2 previousDirection;
		private bool hasPrevious;
		private float angle;

		public AngularMeasurer( Vector2 center )
		{
			this.center = center;
		}

		public void AddPoint( Vector2 point )
		{
			Vector2 direction = point - center;
			angle = hasPrevious ? Mathf.DeltaAngle( Heading( previousDirection ), Heading( direction ) ) : 0f;
			previousDirection = direction;
			hasPrevious = true;
		}

		private static float Heading( Vector2 direction )
		{
			return Mathf.Atan2( direction.y, direction.x ) * Mathf.Rad2Deg;
		}

		/// <summary>
		/// The angle between the last two points; 0 before there are two.
		/// </summary>
		public float GetAngle()
		{
			return angle;
		}
	}
}
