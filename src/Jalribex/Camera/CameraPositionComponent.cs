/*
 * Camera position placed in a scene: position and rotation are read live from the GameObject's
 * transform, while the field of view and fixation mode come from Inspector fields.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Camera
{
	public class CameraPositionComponent : CameraPositionComponentBase, ICameraPosition
	{
		[SerializeField]
		private FixateFieldOfViewMode fixateFieldOfViewMode;
		/// <summary>
		/// Range 1..90 limits only the Inspector slider; the default is 50.
		/// </summary>
		[SerializeField, Range(1, 90)]
		private float fieldOfView = 50f;

		public override float FieldOfView { get { return this.fieldOfView; } }
		public override FixateFieldOfViewMode FixateFieldOfViewMode { get { return fixateFieldOfViewMode; } }

		public override Vector3 Position { get { return this.transform.position; } }
		public override Quaternion Rotation { get { return this.transform.rotation; } }
		public override Vector3 EulerAngles { get { return this.transform.eulerAngles; } }

		public override float GetYRotationAngle()
		{
			// Y Euler angle of the transform, in the 0..360 range.
			return this.transform.rotation.eulerAngles.y;
		}
	}
}
