/*
 * Captures an AspectCamera's current position, rotation, field of view and blend value as the
 * start and an ICameraPosition as the end; Update then interpolates all four by one progression
 * value.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Camera
{
	public class CameraMovement
	{
		public Vector3 startPosition;
		public Quaternion startRotation;
		public float startFoV;
		public float startModeBlendValue;

		public Vector3 endPosition;
		public Quaternion endRotation;
		public float endFoV;
		public float endModeBlendValue;

		private AspectCamera aspectCamera;

		public CameraMovement(AspectCamera aspectCamera, ICameraPosition cameraPosition)
		{
			this.aspectCamera = aspectCamera;

			// Start values are read at construction, so the camera must already be where the move
			// should begin.
			this.startPosition = aspectCamera.transform.position;
			this.startRotation = aspectCamera.transform.rotation;
			this.startFoV = aspectCamera.FieldOfView;
			this.startModeBlendValue = aspectCamera.ModeBlendValue;

			this.endPosition = cameraPosition.Position;
			this.endRotation = cameraPosition.Rotation;
			this.endFoV = cameraPosition.FieldOfView;
			// Horizontal maps to blend 0 (angle divided by aspect in AspectCamera); any other mode
			// maps to 1 (angle used as is).
			this.endModeBlendValue = cameraPosition.FixateFieldOfViewMode == FixateFieldOfViewMode.Horizontal ? 0f : 1f;
		}

		/// <summary>
		/// Progression 0 gives the start values and 1 the end values; Lerp and Slerp clamp values
		/// outside 0..1 to that range.
		/// </summary>
		public void Update(float progression)
		{
			this.aspectCamera.transform.position = Vector3.Lerp(this.startPosition, this.endPosition, progression);
			this.aspectCamera.transform.rotation = Quaternion.Slerp(this.startRotation, this.endRotation, progression);

			this.aspectCamera.FieldOfView = Mathf.Lerp(this.startFoV, this.endFoV, progression);
			this.aspectCamera.ModeBlendValue = Mathf.Lerp(this.startModeBlendValue, this.endModeBlendValue, progression);
		}
	}
}
