/*
 * Sets the attached Unity Camera's vertical field of view from a stored angle, blending between
 * that angle divided by the aspect ratio and the angle unchanged. Any change to the angle or the
 * blend value recomputes the camera at once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Assertions;

namespace Pelsara.Jalribex.Camera
{
	[ExecuteInEditMode]
	[RequireComponent(typeof(UnityEngine.Camera))]
	public class AspectCamera : MonoBehaviour
	{
		private float modeBlendValue = 0f;
		private UnityEngine.Camera camera = null;
		[SerializeField, Range(0, 90)]
		private float fieldOfView = 35f;

		public float FieldOfView { get { return this.fieldOfView; } set { SetFieldOfView(value); } }
		public float ModeBlendValue { get { return modeBlendValue; } set { modeBlendValue = value; SetAspectRatioFoV(); } }
		public UnityEngine.Camera Camera { get { return camera; } }

		void Awake()
		{
			this.camera = GetComponent<UnityEngine.Camera>();

			UpdateCamera();
		}

		private void UpdateCamera()
		{
			SetAspectRatioFoV();
		}

		private void SetAspectRatioFoV()
		{
			// Blend 0 uses fieldOfView / aspect clamped to 1..179 and blend 1 uses fieldOfView as
			// is; e.g. 35 at aspect 16/9 gives about 19.7 at blend 0, 35 at blend 1 and about 27.3
			// at 0.5.
			camera.fieldOfView = Mathf.Lerp(Mathf.Clamp(fieldOfView / camera.aspect, 1, 179), fieldOfView, ModeBlendValue);
		}

		private void SetFieldOfView(float value)
		{
			this.fieldOfView = value;


			SetAspectRatioFoV();
		}

		public Tweener DOFieldOfView(float endValue, float duration)
		{
			// Tweens through SetFieldOfView so each step also recomputes the camera; the start
			// value is the angle at the moment of this call.
			return DOTween.To(SetFieldOfView, fieldOfView, endValue, duration);
		}
	}
}
