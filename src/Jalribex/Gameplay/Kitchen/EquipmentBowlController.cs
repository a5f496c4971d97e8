using System.Collections;
using Pelsara.Framework.Animations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen
{
	/// <summary>
	/// Animates the removable bowl of an appliance: taken away to empty it and placed back.
	/// </summary>
	public class EquipmentBowlController : MonoBehaviour
	{
		[SerializeField]
		private Animator bowlAnimator;

		[SerializeField]
		[AnimatorParameter( AnimatorControllerParameterType.Bool )]
		private string bowlRemovedParameter;

		[SerializeField]
		[AnimatorState]
		private string bowlRemovedState;

		[SerializeField]
		[AnimatorState]
		private string bowlPlacedState;

		/// <summary>
		/// Swapped by equipment upgrades, whose models bring their own bowl.
		/// </summary>
		public Animator BowlAnimator
		{
			get { return bowlAnimator; }
			set { bowlAnimator = value; }
		}

		public IEnumerator RemoveBowl()
		{
			bowlAnimator.SetBool( bowlRemovedParameter, true );
			yield return bowlAnimator.WaitForStateFinish( bowlRemovedState );
		}

		public IEnumerator PlaceBowlBack()
		{
			bowlAnimator.SetBool( bowlRemovedParameter, false );
			yield return bowlAnimator.WaitForStateFinish( bowlPlacedState );
		}
	}
}
