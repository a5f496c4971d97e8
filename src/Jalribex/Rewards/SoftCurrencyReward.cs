/*
 * Reward that adds its count of soft currency to the local player when obtained.
 */
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using System;
using UnityEngine;

namespace Pelsara.Jalribex.Rewards
{
	[Serializable]
	public class SoftCurrencyReward : Reward
	{
		public SoftCurrencyReward( int amount )
		{
			count = amount;
		}

		public override Type RewardType { get { return Type.SoftCurrency; } }

		public override void Obtain( string reason, TrackLocation trackLocation )
		{
			Obtain( reason, trackLocation, null );
		}

		/// <summary>
		/// The transform goes straight to AddCurrency; the two-argument Obtain passes null for it.
		/// </summary>
		public void Obtain( string reason, TrackLocation trackLocation, Transform transmitter )
		{
			LocalPlayer.Instance.AddCurrency( CurrencyType.Soft, Count, reason, trackLocation, transmitter );
		}
	}
}
