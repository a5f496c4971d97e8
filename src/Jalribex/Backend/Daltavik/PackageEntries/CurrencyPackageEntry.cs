/*
 * A package entry that grants soft or hard currency, using the promoted amount while a promotion
 * is active. On purchase it adds that amount, times the bought count, through the inventory; when
 * a reward box is built it adds one matching currency reward.
 */
using System;
using Pelsara.Jalribex.Rewards;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik.PackageEntries
{
	public class CurrencyPackageEntry : PackageEntry
	{
		#region Public variables

		public CurrencyType CurrencyType
		{
			get { return currencyType; }
		}

		public PromotableAmount Amount
		{
			get { return amount; }
		}

		#endregion

		#region Variables

		private CurrencyType currencyType;
		private PromotableAmount amount;

		#endregion
		
		#region Constructors

		public CurrencyPackageEntry(CurrencyType type, PromotableAmount amount)
		{
			currencyType = type;
			this.amount = amount;
		}

		#endregion

		public override string ToString()
		{
			return "Currency: " + currencyType + " x " + Amount.CurrentAmount;
		}

		public override bool IsConsumable { get { return true; } }

		internal override void Obtain(int buyCount, string reason, TrackLocation location, Action callback)
		{
			// The cast applies before the multiplication: 150.7 bought twice gives 150 * 2 = 300.
			spilService.Reference.Inventory.AddCurrency(currencyType, (int) Amount.CurrentAmount * buyCount, "Obtained pacakage", location, callback);
		}

		public override PackageEntryType Type
		{
			get { return PackageEntryType.Currency; }
		}

		/// <summary>
		/// Adds one unit's amount, not scaled by a buy count.
		/// </summary>
		internal override void AddRewards(RewardBox result)
		{
			switch (CurrencyType)
			{
				case CurrencyType.Soft:
					result.Rewards.Add(new SoftCurrencyReward((int)Amount.CurrentAmount));
					break;
				case CurrencyType.Hard:
					result.Rewards.Add(new HardCurrencyReward((int)Amount.CurrentAmount));
					break;
				default:
					// Only soft and hard currency can become rewards.
					throw new System.ArgumentOutOfRangeException();
			}
		}

		public override float PriceMultiplier { get { return 1f; } }
	}
}
