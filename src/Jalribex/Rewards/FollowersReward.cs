/*
 * Grants followers as a reward. Adding them can produce unlocks, and when one of the unlocks is a
 * level-up, the level-up popup is started as a routine with the full unlock list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Tablet.DinnerPartyResult;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.Rewards
{
	[Serializable]
	public class FollowersReward : Reward
	{
		public FollowersReward(int amount) 
		{
			count = amount;
		}

		public override Reward.Type RewardType
		{
			get { return Reward.Type.Followers; }
		}

		public override void Obtain(string reason, TrackLocation trackLocation)
		{
			Obtain(reason, trackLocation, null);
		}

		public void Obtain(string reason, TrackLocation trackLocation, Transform transmitter)
		{
			// AddFollowers returns the unlocks the added followers caused; an empty list ends the
			// method here.
			List<UnlockItem> unlocks = LocalPlayer.Instance.AddFollowers(Count);

			if (unlocks.Count <= 0)
			{
				return;
			}

			// Unlocks of other types alone show no popup here.
			if (unlocks.Exists(i => i.UnlockType == UnlockItem.Type.LevelUp))
			{
				Routine.Start(SingletonBehaviour<LevelUpPopup>.Instance.ShowEnumerator(unlocks));
			}
		}
	}
}
