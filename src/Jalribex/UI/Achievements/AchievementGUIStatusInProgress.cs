/*
 * The status view for an achievement still in progress. It shows the reward box, a progress bar
 * filled from the objective's progress, and a count text. UpdateDisplay runs on Initialize and
 * again whenever AchievementGUI updates its status.
 */
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.UI.Rewards.Inline;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Achievements
{
	public sealed class AchievementGUIStatusInProgress : AchievementGUIStatusBase
	{
		public override AchievementGUIState State
		{
			get { return AchievementGUIState.InProgress; }
		}

		[SerializeField]
		private InlineRewardBoxGUISubPrefab inlineRewardBoxGuiSubPrefab;
		[SerializeField]
		private Image progressBar;
		[SerializeField]
		private GameObject progressRoot;
		[SerializeField]
		private Text progressText;

		public void UpdateDisplay()
		{
			inlineRewardBoxGuiSubPrefab.Instance.SetRewardBox(achievement.RewardBox);
			// The text and the progress root are turned off while the values are set, then turned
			// on again at the end.
			progressText.gameObject.SetActive(false);
			progressRoot.SetActive(false);
			// Image.fillAmount is clamped by Unity to the range 0 to 1.
			progressBar.fillAmount = achievement.Objective.Progress;
			CountableObjective countableObjective = achievement.Objective as CountableObjective;
			if (countableObjective != null)
			{
				// A countable objective with 3 of 10 obtained shows "3/10".
				progressText.text = string.Format("{0}/{1}", countableObjective.ObtainedCount, countableObjective.RequiredCount);
			}
			else
			{
				// Any objective that is not countable shows a fixed "0/1", whatever its progress.
				progressText.text = "0/1";
			}
			progressText.gameObject.SetActive(true);
			progressRoot.SetActive(true);
		}

		public override void Initialize(Achievement targetAchievement)
		{
			// The base call comes first, because UpdateDisplay reads the inherited achievement
			// field.
			base.Initialize(targetAchievement);
			UpdateDisplay();
		}
	}
}
