/*
 * Drives the mixer equipment's animator and liquid shader on top of LiquidContainerEquipment.
 * Starting clears the stop bool and sets the start bool, then runs the base start. Stopping
 * reverses the bools, stops the mixing sound, waits for the stop animation state to finish, and
 * only then runs the base stop. Progress is shown by writing it to the liquid material's blend
 * property.
 */
using Pelsara.Framework.Animations;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Timers;
using System.Collections;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Mixing
{
	public class Mixer : LiquidContainerEquipment
	{
		[SerializeField, AnimatorParameter(AnimatorControllerParameterType.Bool)]
		private string startBool;
		
		[SerializeField, AnimatorParameter(AnimatorControllerParameterType.Bool)]
		private string stopBool;
		
		[SerializeField, AnimatorState]
		private string stopState;

		private const string SHADER_PROPERTY_BLEND = "_Blend";

		private float targetAngularSpeed;
		private float angularSpeed;
		private float currentRotationAngle;


		public override LocationID LocationID => EquipmentID.Mixer;
		
		private void Update()
		{
			// Eases angularSpeed toward the target each frame, then advances the angle and wraps
			// it into the range 0 to 360.
			angularSpeed = Mathf.Lerp(angularSpeed, targetAngularSpeed, Time.deltaTime);
			currentRotationAngle += angularSpeed * Time.deltaTime;
			currentRotationAngle = Mathf.Repeat(currentRotationAngle, 360.0f);
		}

		protected override void SetProgression(float progress, float yRotation)
		{
			liquidContainerController.LiquidMaterial.SetFloat(SHADER_PROPERTY_BLEND, progress);
		}

		protected override void Awake()
		{
			base.Awake();

			angularSpeed = 0.0f;
			targetAngularSpeed = 0.0f;
		}

		public override IEnumerator StartDevice(PersistentTimer timer, bool isRestoring)
		{
			// The stop bool is cleared first so the animator cannot stay in, or return to, the
			// stop transition when starting.
			animator.SetBool(stopBool, false);
			animator.SetBool(startBool, true);

			yield return base.StartDevice(timer, isRestoring);
		}

		public override IEnumerator StopDevice()
		{
			animator.SetBool(startBool, false);
			animator.SetBool(stopBool, true);

			base.StopMixingSound();
			
			// The base stop runs only after the stop animation has played out.
			yield return animator.WaitForStateFinish(stopState);
			
			yield return base.StopDevice();
		}
	}
}
