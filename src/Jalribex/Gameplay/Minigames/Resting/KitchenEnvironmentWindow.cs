/*
 * Animator-driven kitchen window that reports itself as a location, so other code can fetch it by
 * its ID. Opening and closing each set one bool parameter and then yield until the matching
 * animator state finishes, so a caller that yields on them resumes only after the animation.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Pelsara.Framework.Animations;
using Pelsara.Jalribex.Gameplay.Locations;
using static Pelsara.Jalribex.Gameplay.Locations.LocationID;
using Pelsara.Jalribex.General;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Resting
{
	[RequireComponent(typeof(Animator))]
	public class KitchenEnvironmentWindow : LocationReporter<KitchenEnvironmentWindow>
	{
		#region Unity Messages

		/// <summary>
		/// Serialized per instance; this is the ID the window is reported under.
		/// </summary>
		[SerializeField]
		private LocationID locationID;
		public override LocationID LocationID
		{
			get { return this.locationID; }
		}

		[SuppressMessage("ReSharper", "UnusedMember.Local")]
		protected override KitchenEnvironmentWindow Component
		{
			get { return this; }
		}

		#endregion

		#region Animator

		[SerializeField, AnimatorParameter(AnimatorControllerParameterType.Bool)]
		private string openParameter;
		[SerializeField, AnimatorStateAttribute]
		private string openState;
		[SerializeField, AnimatorState]
		private string closedState;

		private Animator animator;

		#endregion

		protected override void Awake()
		{
			base.Awake();
			// Cached here, so OpenEnumerator and CloseEnumerator must not run before Awake.
			this.animator = GetComponent<Animator>();
		}

		public IEnumerator OpenEnumerator()
		{
			this.animator.SetBool(this.openParameter, true);
			yield return this.animator.WaitForStateFinish(this.openState);
		}

		public IEnumerator CloseEnumerator()
		{
			this.animator.SetBool(this.openParameter, false);
			yield return this.animator.WaitForStateFinish(this.closedState);
		}
	}
}
