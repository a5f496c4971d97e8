/*
 * Moves a given camera to the pose and field of view from the required camera position component.
 * It then focuses the camera's depth-of-field effect on the serialized focus point.
 */
using UnityEngine;

using Pelsara.Jalribex.Camera;
using UnityStandardAssets.ImageEffects;

namespace Pelsara.Jalribex.TableVisuals
{
	[RequireComponent( typeof( CameraPositionComponentBase ) )]
	public class TablePhotoCamera : MonoBehaviour
	{
		private CameraPositionComponentBase cameraPositionComponent;

		[SerializeField]
		private Transform focusPoint;

		private void Awake()
		{
			// Cached in Awake, so PositionCamera must not run before this object has awoken.
			this.cameraPositionComponent = GetComponent<CameraPositionComponentBase>();
		}

		public void PositionCamera( UnityEngine.Camera camera )
		{
			camera.transform.position = this.cameraPositionComponent.Position;
			camera.transform.rotation = this.cameraPositionComponent.Rotation;
			camera.fieldOfView = this.cameraPositionComponent.FieldOfView;

			// The camera needs a DepthOfField component; without one, this is null.
			DepthOfField depthField = camera.GetComponent<DepthOfField>();
			depthField.focalTransform = this.focusPoint;
		}
	}
}
