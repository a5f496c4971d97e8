/*
 * Builds a camera position from a section-overview camera: it takes that camera's position, field
 * of view and mode, and turns to face an environment button, optionally keeping the overview's
 * pitch and adding a yaw offset. Every value is computed on each read, so it follows later changes
 * to either referenced object. If a reference is missing it falls back to this GameObject's
 * transform, 90 degrees and Horizontal mode.
 */
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview;

namespace Pelsara.Jalribex.Camera
{
	public class EnvironmentButtonCameraPositionComponent : CameraPositionComponentBase, ICameraPosition
	{
		[SerializeField]
		private SectionOverviewID basedOnCamera;
		[SerializeField]
		private EnvironmentButtonID lookAtLocation;
		[SerializeField]
		private bool inheritXRotation = true;
		[SerializeField]
		private float offsetYRotation = -6;

		public override Vector3 EulerAngles { get { return Rotation.eulerAngles; } }

		public override float FieldOfView 
		{ 
			get
			{
				if (basedOnCamera == null) return 90;
				return basedOnCamera.CameraPosition.FieldOfView;
			}
		}

		public override FixateFieldOfViewMode FixateFieldOfViewMode
		{
			get
			{
				if (basedOnCamera == null) return FixateFieldOfViewMode.Horizontal;
				return basedOnCamera.CameraPosition.FixateFieldOfViewMode;
			}
		}
	
		public override Vector3 Position 
		{ 
			get
			{
				if (basedOnCamera == null || lookAtLocation == null) return transform.position;
				return basedOnCamera.CameraPosition.Position;
			}
		}

		public override Quaternion Rotation
		{
			get
			{
				if (basedOnCamera == null || lookAtLocation == null) return transform.rotation;
				
				// Example: with the button straight ahead along +Z the look-at yaw is 0, and the
				// -6 offset gives a final yaw of -6, read back as 354.
				Vector3 direction = lookAtLocation.GameObject.transform.position - Position;
				Quaternion lookAt = Quaternion.LookRotation(direction, Vector3.up);
				
				Vector3 lookAtEuler = lookAt.eulerAngles;
				if(inheritXRotation)
				{
					// Replaces the look-at pitch with the overview camera's X angle, so only the
					// heading turns toward the button.
					lookAtEuler.x = basedOnCamera.CameraPosition.Rotation.eulerAngles.x;
				}
				lookAtEuler.y += offsetYRotation;

				return Quaternion.Euler(lookAtEuler);
			}
		}

		public override float GetYRotationAngle ()
		{
			return EulerAngles.y;
		}
	}
}
