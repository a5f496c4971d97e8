/*
 * Extension helpers on ICameraPosition: one places an AspectCamera at a position, the other
 * compares two positions.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Camera
{
	public static class ICameraPositionExtensions
	{
		public static void SetCameraOnThis(this ICameraPosition cameraPosition, AspectCamera camera)
		{
			camera.transform.position = cameraPosition.Position;
			camera.transform.rotation = cameraPosition.Rotation;
			camera.FieldOfView = cameraPosition.FieldOfView;
			// Same mode-to-blend mapping as CameraMovement's end value: Horizontal gives 0, any
			// other mode gives 1.
			camera.ModeBlendValue = cameraPosition.FixateFieldOfViewMode == FixateFieldOfViewMode.Horizontal ? 0f : 1f;
		}

		public static bool EqualsCameraPosition(this ICameraPosition one, ICameraPosition other)
		{
			if(one.FixateFieldOfViewMode != other.FixateFieldOfViewMode) return false;
			if(one.FieldOfView != other.FieldOfView) return false;
			// Unity's == on Vector3 and Quaternion allows a small tolerance, while the
			// field-of-view test above compares floats exactly.
			if(one.Position != other.Position) return false;
			if(one.Rotation != other.Rotation) return false;
			
			return true;
		}
	}
}
