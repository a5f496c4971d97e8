/*
 * Step that fires one Animator trigger and finishes on the next frame, reporting zero duration and
 * always valid.
 */
using System.Collections;
using Pelsara.Framework.Animations;
using Pelsara.Framework.Routines;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public	sealed class AnimationTriggerStepComposer : StepComposer
	{
		[SerializeField]
		private Animator	animator;
		[SerializeField,AnimatorParameter(AnimatorControllerParameterType.Trigger)]
		private string		trigger;

		protected override IEnumerator ExecuteStepEnumerator()
		{
			animator.SetTrigger(trigger);
			yield return null;
		}

		public override bool IsValid()
		{
			return true;
		}

		protected override float GetDuration()
		{
			return 0f;
		}
	}
}
