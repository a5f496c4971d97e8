/*
 * Step that moves an object at a fixed height on a radius that changes from start to end, while
 * rotating the dynamic content around Y, for a set duration in fixed-update steps.
 */
using System.Collections;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public class CircularStepComposer : StepComposer
	{
		[SerializeField]
		private Transform objectToMove;

		[SerializeField, Tooltip("Start radius")]
		private float startRadius = 0.08f;

		[SerializeField, Tooltip("Final radius")]
		private float endRadius = 0.08f;

		[SerializeField]
		private float duration = 1f;

		[SerializeField, Tooltip("Turn rate in degrees per second")]
		private float turnRate = 360f * 1.5f;

		[SerializeField, Tooltip("Height the objectToMove should use")]
		private float height = 0.4f;

		private float currentTime;

		protected override float GetDuration()
		{
			return duration;
		}

		protected override IEnumerator ExecuteStepEnumerator()
		{
			// Counts down from duration by fixedDeltaTime once per fixed update, so the number of
			// updates is duration divided by the fixed time step, rounded up.
			currentTime = duration;
			while (currentTime > 0)
			{
				UpdateMovement(Time.fixedDeltaTime);
				yield return new WaitForFixedUpdate();
			}
		}

		private void UpdateMovement(float deltaTime)
		{
			// Goes from 1 toward 0 as time runs out, so the radius moves from startRadius toward
			// endRadius.
			var localValue = currentTime / duration;

			var radius = Mathf.Lerp(startRadius, endRadius, 1 - localValue);
            objectToMove.localPosition = new Vector3(radius, height, 0);

			// The angle counts down from turnRate × duration to 0; with the defaults, from 540°
			// toward 0° over one second.
			var turnAngle = turnRate * duration * localValue;
			if (dynamicContent != null)
			{
				dynamicContent.transform.localRotation = Quaternion.Euler(0, turnAngle, 0);
			}

			currentTime -= deltaTime;
		}

		public override bool IsValid()
		{
			return true;
		}
	}
}
