/*
 * Shows the daily challenge's reward box while the challenge is not yet completed, and hides
 * itself once it is. The reward box is refreshed only while the panel is shown.
 */
using UnityEngine;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Rewards.Inline;

namespace Pelsara.Jalribex.UI.ChallengeAndQuests
{
	public sealed class DailyChallengeStateInProgress : MonoBehaviour, IOnWindowShow
	{
		[SerializeField]
		private InlineRewardBoxGUI inlineReward = null;

		public void OnWindowShow()
		{
			if (!LocalPlayer.Instance.DailyChallengeQuest.IsCompleted)
			{
				this.inlineReward.SetRewardBox(LocalPlayer.Instance.DailyChallengeQuest.RewardBox);
			}
			gameObject.SetActive(!LocalPlayer.Instance.DailyChallengeQuest.IsCompleted);
		}
	}
}
