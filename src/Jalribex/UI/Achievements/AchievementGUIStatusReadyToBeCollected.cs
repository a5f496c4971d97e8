/*
 * The status view for an achievement that is finished but not yet collected, showing a medal, a
 * collect button and the reward box. Clicking collect obtains the reward and marks it given, then
 * asks the owning AchievementGUI to re-evaluate, which switches it to the collected view. Enable
 * with no transition resets the medal and button. AnimateInEnumerator fades and scales them in.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.UI.Rewards.Inline;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Achievements
{
	public sealed class AchievementGUIStatusReadyToBeCollected : AchievementGUIStatusBase
	{
		public override AchievementGUIState State
		{
			get { return AchievementGUIState.ReadyToBeCollected; }
		}

		[SerializeField]
		private AchievementGUI achievementGui;
		[SerializeField]
		private Button collectButton;
		[SerializeField]
		private InlineRewardBoxGUISubPrefab inlineRewardBoxGuiSubPrefab;
		[SerializeField]
		private Image medal;

		private void Awake()
		{
			// The collect listener is added once, in Awake.
			collectButton.onClick.AddListener(OnClickCollect);
		}

		private void Destroy()
		{
			collectButton.onClick.RemoveAllListeners();
		}

		private void OnClickCollect()
		{
			// The reward box is obtained with an "Achievement" source and the achievements screen
			// as the tracking location. The reward sub-prefab's soft and hard currency icons are
			// passed along.
			achievement.RewardBox.Obtain(false, "Achievement", TrackLocation.AchievementsScreen, inlineRewardBoxGuiSubPrefab.Instance.SoftCurrencyIcon, inlineRewardBoxGuiSubPrefab.Instance.HardCurrencyIcon);
			// SetRewardGiven must come before UpdateStatusDisplay. The parent picks Collected from
			// IsRewardGiven, so in the reverse order it would stay ReadyToBeCollected.
			achievement.SetRewardGiven();
			achievementGui.UpdateStatusDisplay();
		}

		public override void Initialize(Achievement targetAchievement)
		{
			base.Initialize(targetAchievement);
			UpdateDisplay();
		}

		private void UpdateDisplay()
		{
			inlineRewardBoxGuiSubPrefab.Instance.SetRewardBox(achievement.RewardBox);
		}

		public override void Enable(bool fromOtherState)
		{
			base.Enable(fromOtherState);

			// On direct entry the medal and button are set to full opacity and normal scale,
			// rather than the start values used by AnimateInEnumerator.
			if (fromOtherState == false)
			{
				medal.color = new Color(1, 1, 1, 1);
				medal.transform.localScale = new Vector3(1, 1, 1);
				collectButton.transform.localScale = new Vector3(1, 1, 1);
			}
		}

		protected override IEnumerator AnimateInEnumerator()
		{
			medal.color = new Color(1, 1, 1, 0);
			medal.transform.localScale = new Vector3(3, 3, 3);
			// The button sits at zero scale until its bounce tween starts after the 0.5 second
			// delay.
			collectButton.transform.localScale = new Vector3(0, 0, 0);

			yield return new WaitForSeconds(0.5f);
			medal.DOFade(1, 0.3f);
			medal.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);
			collectButton.transform.DOScale(1, 0.5f).SetEase(Ease.OutBounce);
		}
	}
}
