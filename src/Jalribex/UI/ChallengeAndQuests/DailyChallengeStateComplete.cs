/*
 * Shows the completed but unclaimed state of the daily challenge with its timer, its reward box
 * and a collect button. Collecting gives the reward, then re-runs OnWindowShow both here and on
 * the collected-state panel, so both re-check the quest state.
 */
using UnityEngine;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Rewards.Inline;
using UnityEngine.UI;
using Pelsara.Jalribex.Backend.Daltavik;

namespace Pelsara.Jalribex.UI.ChallengeAndQuests
{
	public sealed class DailyChallengeStateComplete : MonoBehaviour, IOnWindowShow
	{
		[SerializeField]
		private PersistentTimerGUI timerGUI = null;
		[SerializeField]
		private Button collectButton = null;
		[SerializeField]
		private InlineRewardBoxGUI inlineReward = null;

		[SerializeField]
		private DailyChallengeStateCollected gameChallengeStateCollected = null;

		public void OnWindowShow()
		{
			if (LocalPlayer.Instance.DailyChallengeQuest.IsCompleted 
				&& !LocalPlayer.Instance.DailyChallengeQuest.IsRewardGiven)
			{
				gameObject.SetActive(true);
				this.timerGUI.SetPersistentTimer(LocalPlayer.Instance.DailyChallengeTimer);
				this.inlineReward.SetRewardBox(LocalPlayer.Instance.DailyChallengeQuest.RewardBox);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}

		private void Awake()
		{
			// The listener is added in Awake and removed in OnDestroy, so it stays registered once
			// for the object's lifetime.
			this.collectButton.onClick.AddListener(OnClickCollect);
		}

		private void OnDestroy()
		{
			this.collectButton.onClick.RemoveListener(OnClickCollect);
		}

		private void OnClickCollect()
		{
			LocalPlayer.Instance.DailyChallengeQuest.GiveReward(false, TrackLocation.DailyChallengeScreen, 
				this.inlineReward.SoftCurrencyIcon, this.inlineReward.HardCurrencyIcon);
			OnWindowShow();

			this.gameChallengeStateCollected.OnWindowShow();
		}
	}
}
