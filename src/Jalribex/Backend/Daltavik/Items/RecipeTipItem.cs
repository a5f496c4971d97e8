/*
 * Each item here stands for one Cuisine value and is built through the dynamic-enum generator.
 * Obtaining the item unlocks a number of random recipe tips on the local player's locks.
 * AddRewards only places a tips reward into a reward box.
 */
using System.Collections.Generic;
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.Rewards;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public class RecipeTipItem : Item<Cuisine, RecipeTipItem>
	{
		private const string ITEMPREFIX = "recipetip";

		private Cuisine cuisine;

		private RecipeTipItem(Cuisine cuisine)
		{
			this.cuisine = cuisine;
		}

		public Cuisine Cuisine { get { return cuisine; } }

		/// <summary>
		/// The name is "recipetip_" followed by the cuisine's string form, all in lower case.
		/// </summary>
		public override string NameInSLOT { get { return (ITEMPREFIX + "_" + cuisine).ToLower(); } }
		public override ItemPersistenceType PersistenceType { get { return ItemPersistenceType.Instant; } }

		internal override void AddRewards(RewardBox result, int count)
		{
			// Asks for count random tips and wraps them in one TipsReward without adding them to
			// the player's locks. If no tips come back, the box gets no reward.
			var tips = LocalPlayer.Instance.Locks.GetRandomRecipeTips(count);
			if (tips.Count > 0)
			{
				result.Rewards.Add(new TipsReward(tips.ToArray()));
			}
		}

		protected override void OnObtained(int count)
		{
			// Makes its own draw of count tips, separate from the one in AddRewards, and adds each
			// tip to the player's locks.
			var tips = LocalPlayer.Instance.Locks.GetRandomRecipeTips(count);
			if (tips.Count > 0)
			{
				for (int i = 0; i < tips.Count; i++)
				{
					LocalPlayer.Instance.Locks.AddRecipeTip(tips[i]);
				}
			}
		}

		public static void GenerateAllItems(List<Item> items)
		{
			GenerateAllItemsForDynEnum(items);
		}
	}
}
