/*
 * Shows the collected state of the daily challenge with a countdown from the daily challenge
 * timer, but only when the quest is completed and its reward has been given; otherwise the panel
 * hides itself.
 */
using UnityEngine;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Framework.UserInterface;

namespace Pelsara.Jalribex.UI.ChallengeAndQuests
{
	public sealed class DailyChallengeStateCollected : MonoBehaviour, IOnWindowShow
	{
		[SerializeField]
		private PersistentTimerGUI timerGUI = null;

		public void OnWindowShow()
		{
			if (!LocalPlayer.Instance.DailyChallengeQuest.IsCompleted 
				|| !LocalPlayer.Instance.DailyChallengeQuest.IsRewardGiven
				|| LocalPlayer.Instance.DailyChallengeQuest == null)
			{
				gameObject.SetActive(false);
				return;
			}

			this.timerGUI.SetPersistentTimer(LocalPlayer.Instance.DailyChallengeTimer);
			gameObject.SetActive(true);
		}
	}
}
