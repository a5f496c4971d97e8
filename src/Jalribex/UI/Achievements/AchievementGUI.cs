/*
 * Shows one achievement in a list: its name and description, plus a single active status sub-view
 * chosen from the achievement's objective state and whether its reward was given. Initialize
 * stores the achievement, hands it to every status view, and fills the texts. UpdateStatusDisplay
 * derives the GUI state and disables the previous status view before enabling the new one. It
 * records whether a switch happened, which the list reads to decide where to scroll. The
 * ready-to-collect view calls UpdateStatusDisplay again after a reward is collected.
 */
using System.Linq;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Rewards.Inline;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Achievements
{
	public class AchievementGUI : MonoBehaviour, IItemGUI<Achievement>
	{
		[SerializeField]
		private Text descriptionText;

		[SerializeField]
		private Text nameText;

		/// <summary>
		/// EnumAsIndex ties slots to AchievementGUIState values. When the array is null,
		/// InitializeStatuses fills it from child components, including inactive ones.
		/// </summary>
		[EnumAsIndex(typeof(AchievementGUIState))]
		private AchievementGUIStatusBase[] statuses;

		private AchievementGUIStatusBase currentAchievementGuiStatusBase;
		/// <summary>
		/// None until UpdateStatusDisplay first runs.
		/// </summary>
		private AchievementGUIState state = AchievementGUIState.None;
		private Achievement achievement;
		/// <summary>
		/// True only when the latest UpdateStatusDisplay replaced a different, already active
		/// status view.
		/// </summary>
		private bool transitioningFromOtherState;

		public Achievement Achievement
		{
			get { return achievement; }
		}

		public AchievementGUIState State
		{
			get { return state; }
		}

		public bool TransitioningFromOtherState
		{
			get { return transitioningFromOtherState; }
		}

		public void Initialize(Achievement targetItem)
		{
			// The achievement must be set before InitializeStatuses, because each status view
			// receives it there.
			achievement = targetItem;
			InitializeStatuses();
			UpdateDisplay();
		}

		public void OnShow()
		{
			UpdateDisplay();
		}

		public void UpdateStatusDisplay()
		{
			// An achievement still in progress shows its progress; a finished one is split by whether
			// the reward was given.
			AchievementGUIState achievementState = AchievementGUIState.None;
			if (achievement.State == Gameplay.Objectives.ObjectiveState.InProgress)
			{
				achievementState = AchievementGUIState.InProgress;
			}
			else
			{
				achievementState = achievement.IsRewardGiven ? AchievementGUIState.Collected : AchievementGUIState.ReadyToBeCollected;
			}
			// The status view is found by its State property, not by its slot in the array.
			AchievementGUIStatusBase targetStatus = statuses.FirstOrDefault(guiStatusBase => guiStatusBase.State == achievementState);

			// Only the in-progress view refreshes its numbers, and it does so on every call, even
			// when it is already the active view.
			if (targetStatus.State == AchievementGUIState.InProgress)
			{
				((AchievementGUIStatusInProgress) targetStatus).UpdateDisplay();
			}

			// Reset before the comparison, so the flag is false when nothing changes or on the
			// first call.
			transitioningFromOtherState = false;
			if (currentAchievementGuiStatusBase != null)
			{
				// The same view again means an early return, with no Disable or Enable. After
				// collecting, by contrast, the ready view is disabled and the collected view gets
				// Enable(true).
				if (currentAchievementGuiStatusBase == targetStatus)
				{
					return;
				}
				currentAchievementGuiStatusBase.Disable();
				transitioningFromOtherState = true;
			}

			currentAchievementGuiStatusBase = targetStatus;
			currentAchievementGuiStatusBase.Enable(transitioningFromOtherState);
			state = achievementState;
		}

		private void UpdateDisplay()
		{
			nameText.text = achievement.DisplayName;
			descriptionText.text = achievement.Description;
		}

		private void InitializeStatuses()
		{
			if (statuses == null)
			{
				// The true argument includes inactive children, since all but one status view are
				// normally disabled.
				statuses = GetComponentsInChildren<AchievementGUIStatusBase>(true);
			}

			for (int i = 0; i < statuses.Length; i++)
			{
				// Null slots are skipped, so unused enum slots are allowed.
				if (statuses[i] == null)
				{
					continue;
				}

				AchievementGUIStatusBase statusBase = statuses[i];
				statusBase.Initialize(achievement);
			}
		}
	}
}
