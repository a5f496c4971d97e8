/*
 * Grants Count ingredient bags of one quality as a reward. The quality is fixed at construction,
 * and Obtain passes the count, reason and track location to the player's bag entry for that
 * quality.
 */
using System;
using UnityEngine;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;

namespace Pelsara.Jalribex.Rewards
{
	public class IngredientBagReward : Reward
	{
		[SerializeField] private IngredientQualityType ingredientQualityType;

		public IngredientBagReward(IngredientQualityType qualityType, int count) 
		{
			ingredientQualityType = qualityType;
			this.count = count;
		}

		public IngredientQualityType IngredientQualityType
		{
			get { return ingredientQualityType; }
		}

		public override Reward.Type RewardType
		{
			get { return Reward.Type.IngredientBag; }
		}

		public override void Obtain(string reason, TrackLocation trackLocation)
		{
			// The bag collection is indexed by quality, so every quality used here needs an entry
			// there.
			LocalPlayer.Instance.IngredientBags[ingredientQualityType].Obtain(Count, reason, trackLocation, (Action)null);
		}
	}
}
