/*
 * Passes the doneness value to a float parameter on an Animator.
 */
using Pelsara.Framework.Animations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public class DonenessAnimator : DonenessHandlerBase
	{
		[SerializeField]
		private Animator	animator;
		[SerializeField, AnimatorParameter(AnimatorControllerParameterType.Float)]
		private string		donenessParameter;

		protected override void SetDoneness(float value)
		{
			animator.SetFloat(donenessParameter, value);
		}
	}
}
