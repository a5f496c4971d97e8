/*
 * Base for a GUI object that shows one achievement state: Initialize stores the achievement and
 * hides the object, and Enable shows it, running the overridable animate-in coroutine only when
 * switching from another state.
 */
using System.Collections;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Achievements;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Achievements
{
	public abstract class AchievementGUIStatusBase : MonoBehaviour
	{
		public abstract AchievementGUIState	State { get; }

		protected Achievement	achievement;

		private Routine	animateInRoutine;


		public virtual void Initialize(Achievement targetAchievement)
		{
			this.achievement	= targetAchievement;

			Disable();
		}

		public virtual void Disable()
		{
			gameObject.SetActive(false);
		}

		public virtual void Enable(bool fromOtherState)
		{
			gameObject.SetActive(true);

			if(fromOtherState)
			{
				// Stops any animation still running, so that a repeated switch restarts it instead
				// of running two at once.
				if(animateInRoutine != null)
				{
					animateInRoutine.Stop();

					animateInRoutine	= null;
				}

				animateInRoutine	= Pelsara.Framework.Routines.Routine.Start(AnimateInEnumerator(), this);
			}
		}

		protected virtual IEnumerator AnimateInEnumerator()
		{
			yield break;
		}
	}
}
