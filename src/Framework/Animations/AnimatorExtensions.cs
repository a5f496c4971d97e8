using System.Collections;
using UnityEngine;

namespace Pelsara.Framework.Animations
{
	public static class AnimatorExtensions
	{
		/// <summary>
		/// Waits a frame for the transition a parameter change starts, then while the Animator is still
		/// transitioning or plays the given state (base layer) short of its end.
		/// </summary>
		public static IEnumerator WaitForStateFinish( this Animator animator, string stateName )
		{
			yield return null;
			while( animator != null && ( animator.IsInTransition( 0 ) || IsPlaying( animator.GetCurrentAnimatorStateInfo( 0 ), stateName ) ) )
			{
				yield return null;
			}
		}

		private static bool IsPlaying( AnimatorStateInfo stateInfo, string stateName )
		{
			return stateInfo.IsName( stateName ) && stateInfo.normalizedTime < 1f;
		}
	}
}
