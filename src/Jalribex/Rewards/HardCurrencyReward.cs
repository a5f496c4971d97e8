/*
 * Grants hard currency as a reward. Both Obtain overloads add Count to the local player's hard
 * currency, passing on the reason, track location and a transmitter transform, which the
 * two-argument overload leaves null.
 */
using System;
using UnityEngine;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;

namespace Pelsara.Jalribex.Rewards
{
	[Serializable]
	public class HardCurrencyReward : Reward
	{
		public HardCurrencyReward(int amount) 
		{
			count = amount;
		}

		public override Reward.Type RewardType
		{
			get { return Reward.Type.HardCurrency; }
		}

		public override void Obtain(string reason, TrackLocation trackLocation)
		{
			Obtain(reason, trackLocation, null);
		}

		public void Obtain(string reason, TrackLocation trackLocation, Transform transmitter)
		{
			LocalPlayer.Instance.AddCurrency(CurrencyType.Hard, Count, reason, trackLocation, transmitter);
		}
	}
}
