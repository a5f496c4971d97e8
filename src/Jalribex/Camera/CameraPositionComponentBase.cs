/*
 * Abstract MonoBehaviour base, so scene components can be held where a camera position component
 * is expected, such as CameraID.CameraPosition. Subclasses also supply Euler angles and a yaw
 * getter.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Camera
{
	public abstract class CameraPositionComponentBase : MonoBehaviour, ICameraPosition
	{
		public abstract float FieldOfView { get; }

		public abstract FixateFieldOfViewMode FixateFieldOfViewMode { get; }
	
		public abstract Vector3 Position { get; }

		public abstract Quaternion Rotation { get; }

		public abstract Vector3 EulerAngles { get; }

		public abstract float GetYRotationAngle ();

	}
}
