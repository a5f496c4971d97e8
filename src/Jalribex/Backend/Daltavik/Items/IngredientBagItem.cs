/*
 * Defines one consumable shop item per ingredient quality, named "ingredientbag_" plus the
 * quality. Unlike the base item, it can add itself to a reward box, and its price scales with the
 * player's current level.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Sheets;
using UnityEngine;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public class IngredientBagItem : Item<IngredientQualityType, IngredientBagItem>
	{
		private static readonly ServiceReference<ProgressionService> progressionService
			= new ServiceReference<ProgressionService>();

		private const string ITEMPREFIX = "ingredientbag";

		private IngredientQualityType qualityType;

		private IngredientBagItem(IngredientQualityType qualityType)
		{
			this.qualityType = qualityType;
		}

		public IngredientQualityType QualityType
		{
			get { return qualityType; }
		}

		public override string NameInSLOT
		{
			get
			{
				return ITEMPREFIX + "_" + qualityType;
			}
		}

		public override ItemPersistenceType PersistenceType
		{
			get { return ItemPersistenceType.Consumable; }
		}

		public static void GenerateAllItems(List<Item> items)
		{
			GenerateAllItemsForDynEnum(items);
		}

		/// <summary>
		/// Adds a single IngredientBagReward carrying the quality and the whole count.
		/// </summary>
		internal override void AddRewards(RewardBox result, int count)
		{
			result.Rewards.Add(new IngredientBagReward(qualityType, count));
		}

		/// <summary>
		/// Returns 1 when there is no local player yet. Otherwise it uses the current level
		/// record's multiplier for Level1, Level2 or Level3; any other quality throws.
		/// </summary>
		public override float PriceMultiplier
		{
			get
			{
				if (LocalPlayer.Instance == null) return 1f;

				var levelRecord = progressionService.Reference.CurrentLevelRecord;

				if (QualityType == IngredientQualityType.Level1)
				{
					return levelRecord.Level1BagPriceMultiplier;
				}
				else if (QualityType == IngredientQualityType.Level2)
				{
					return levelRecord.Level2BagPriceMultiplier;
				}
				else if (QualityType == IngredientQualityType.Level3)
				{
					return levelRecord.Level3BagPriceMultiplier;
				}
				else
				{
					throw new ArgumentOutOfRangeException();
				}
			}
		}
	}
}
