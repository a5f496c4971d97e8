/*
 * One consumable item exists per RewardBoxSize value, built through the plain-enum generator.
 * Obtaining it hands this item to the local player as a reward once per unit. GenerateRewardBox
 * rolls a shop-usage box of this size.
 */
using System.Collections.Generic;
using UnityEngine;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public class RewardBoxItem : Item<RewardBoxSize, RewardBoxItem>
	{
		private const string ITEMPREFIX = "rewardbox";

		private RewardBoxSize size;

		private RewardBoxItem(RewardBoxSize size)
		{
			this.size = size;
		}

		public override ItemPersistenceType PersistenceType { get { return ItemPersistenceType.Consumable; } }

		/// <summary>
		/// The name is "rewardbox_" followed by the size's enum name, all in lower case.
		/// </summary>
		public override string NameInSLOT { get { return (ITEMPREFIX + "_" + size.ToString()).ToLower(); } }

		public RewardBox GenerateRewardBox()
		{
			return RewardBox.Generate(RewardBoxUsage.Shop, size);
		}

		public static void GenerateAllItems(List<Item> items)
		{
			GenerateAllItemsForEnum(items);
		}

		protected override void OnObtained(int count)
		{
			// Adds one reward per unit, so a count of 3 makes three AddReward calls, and a count
			// of 0 or less adds none.
			for (int i = 0; i < count; i++)
			{
				LocalPlayer.Instance.AddReward(this);
			}
		}
	}
}
