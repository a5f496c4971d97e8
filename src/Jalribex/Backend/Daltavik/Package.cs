/*
 * Models a shop package: a price plus a list of entries that give currency or items, with
 * promotion data and a derived package type. Package-level values such as price, type, prefab,
 * display name and consumability are worked out from the entries, either lazily in getters or when
 * the package is built or updated. Buying goes through the inventory of the shared service, which
 * later calls back into Obtain to hand out the contents. Starter packs get a reward box instead of
 * per-entry delivery, except on purchase restore. Packages sort with promoted ones first, then by
 * type and price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Backend.Daltavik.PackageEntries;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.UI.Tablet.Rewards;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik
{
	public sealed class Package : IComparable<Package>, IEquatable<Package>
	{
		#region Public variables

		/// <summary>
		/// The price to show and charge. It is the base price scaled by the multiplier of a lone
		/// entry; for example, a currency price of 99 with multiplier 0.25 gives CeilToInt(24.75) =
		/// 25.
		/// </summary>
		public Price Price
		{
			get
			{
				if (PriceMultiplier != 1f)
				{
					// AsMultiple throws for in-app purchase prices, so this branch only works for
					// a currency price.
					return price.AsMultiple(PriceMultiplier);
				}
				return price;
			}
		}

		public bool ShowInShop
		{
			get
			{
				// Only packages bought with real money are listed in the shop, whatever their
				// contents.
				if (price.Type != PriceType.InAppPurchase)
				{
					return false;
				}
				if (Type == PackageType.Starter)
				{
					// A starter pack drops out of the shop once the store reports its price as
					// already paid.
					return !iapService.Reference.HasPaidPrice(price) && price.IsValid;
				}
				return price.IsValid;
			}
		}

		public PackageType Type
		{
			get { return packageType; }
		}

		public AnimatedTextureController AnimatedTexture
		{
			get
			{
				// Created on first access from the resolved Prefab, unless the first constructor
				// already supplied one.
				if (animatedTexture == null)
				{
					animatedTexture = new AnimatedTextureController(Prefab, SnapshotSizes.Package);
				}
				return animatedTexture;
			}
		}

		public IList<PackageEntry> Entries
		{
			get
			{
				if (packageEntriesReadOnly == null)
				{
					// The read-only wrapper is cached and reset by UpdatePackage when the list is
					// replaced.
					packageEntriesReadOnly = packageEntries.AsReadOnly();
				}
				return packageEntriesReadOnly;
			}
		}

		public GameObject Prefab
		{
			get
			{
				// A prefab set on the package type takes priority; otherwise the first entry that
				// has one is used, and null is returned if none do.
				if (Type.Prefab != null)
				{
					return Type.Prefab;
				}
				for (int i = 0; i < Entries.Count; i++)
				{
					if (Entries[i].Prefab != null)
					{
						return Entries[i].Prefab;
					}
				}
				return null;
			}
		}

		private float PriceMultiplier
		{
			get
			{
				// With zero or several entries the price is never scaled; only a single entry's
				// multiplier applies.
				if (Entries.Count != 1)
				{
					return 1f;
				}
				return Entries[0].PriceMultiplier;
			}
		}

		public bool HasPromotion
		{
			get { return hasPromotion; }
		}

		public DateTime PromotionEndTime
		{
			get { return promotionEndTime; }
		}

		public string DisplayName
		{
			get
			{
				// A single item entry shows the item's own name; any other layout localizes the
				// package id.
				if (Entries.Count == 1 && Entries[0] is ItemPackageEntry)
				{
					return ((ItemPackageEntry) Entries[0]).Item.DisplayName;
				}

				return Localization.Localize(packageId);
			}
		}

		public int ItemCount
		{
			get
			{
				int result = 0;
				for (int i = 0; i < Entries.Count; i++)
				{
					// Only item entries count; currency amounts are left out, so a currency-only
					// package reports 0.
					if (Entries[i] is ItemPackageEntry)
					{
						result += ((ItemPackageEntry) Entries[i]).Count;
					}
				}
				return result;
			}
		}

		public bool IsConsumable
		{
			get { return isConsumable; }
		}

		public string PromotionLabel
		{
			get { return promotionLabel; }
		}

		public string ID
		{
			get { return packageId; }
		}

		#endregion


		#region Initializer variables

		/// <summary>
		/// Static service references shared by every package.
		/// </summary>
		private static ServiceReference<SpilService> spilService;
		private static ServiceReference<IInAppPurchaseService> iapService;

		#endregion


		#region Variables

		private string packageId;
		private Price price;
		private List<PackageEntry> packageEntries;
		private PackageType packageType;
		private AnimatedTextureController animatedTexture;
		/// <summary>
		/// Read-only view over packageEntries, built lazily by Entries.
		/// </summary>
		private IList<PackageEntry> packageEntriesReadOnly;
		private bool hasPromotion;
		private DateTime promotionEndTime;
		private bool isConsumable;
		private string promotionLabel;

		#endregion


		#region Constructors

		/// <summary>
		///     This constructor does not support Promotion currently.
		/// </summary>
		public Package(Price price, AnimatedTextureController animatedTexture, IList<PackageEntry> packageEntries)
		{
			this.price = price;
			this.animatedTexture = animatedTexture;
			// The incoming list is copied, so later changes by the caller do not affect this
			// package.
			this.packageEntries = new List<PackageEntry>(packageEntries);
		}

		public Package(string packageId,
			Price price,
			bool hasPromotion,
			string promotionLabel,
			DateTime promotionEndTime,
			IList<PackageEntry> packageEntries)
		{
			this.packageId = packageId;
			this.price = price;
			this.packageEntries = new List<PackageEntry>(packageEntries);
			this.hasPromotion = hasPromotion;
			this.promotionEndTime = promotionEndTime;
			this.promotionLabel = promotionLabel;

			// Must run after packageId and packageEntries are assigned, because the type is
			// derived from both.
			packageType = DeterminePackageType();

			// True only when every entry is consumable; an empty entry list yields true.
			isConsumable = packageEntries.All(pe => pe.IsConsumable);
		}

		#endregion


		#region Buy functions

		public void Buy(TrackLocation location, PaymentCallback callback = null, string specialReason = null,
			string reasonDetails = null)
		{
			Buy(1, location, callback, specialReason, reasonDetails);
		}

		/// <summary>
		///     Buys the specified amount of Package.
		/// </summary>
		public void Buy(int count, TrackLocation location, PaymentCallback callback = null, string specialReason = null,
			string reasonDetails = null)
		{
			// Delivery happens later, when the inventory calls Obtain with the bought count.
			spilService.Reference.Inventory.Buy(this, count, location, callback, specialReason, reasonDetails);
		}

		#endregion
		
		#region Price Multiplier functions

		public Price GetPriceForMultiple(int buyCount)
		{
			// Scales the already multiplied Price, so both the entry multiplier and buyCount
			// apply, and the rounding up happens once on their product.
			return Price.AsMultiple(buyCount);
		}

		#endregion
		
		#region Public functions

		public bool ContainsItem(Item item)
		{
			for (int i = 0; i < packageEntries.Count; i++)
			{
				ItemPackageEntry itemPackageEntry = packageEntries[i] as ItemPackageEntry;
				if (itemPackageEntry != null && itemPackageEntry.Item == item)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Internal functions

		/// <summary>
		///     Processes the IAP callback.
		/// </summary>
		/// <param name="callback">Callback called after item was successfully bought.</param>
		internal void Obtain(int count, string reason, TrackLocation location, Action callback)
		{
			//If this is not a restore purchase and this package is a starter pack, then give the starter pack rewards
			if (location != TrackLocation.RestorePurchase && Type == PackageType.Starter)
			{
				// A starter pack is delivered as one reward box and the callback fires right away,
				// whatever the count.
				ObtainStarterPackageReward();
				callback?.Invoke();
				callback = null;
			}
			else
			{
				// One flag per entry; the callback runs only once all entries have reported, in
				// any order. With no entries it is never run.
				bool[] packageEntryObtained = new bool[packageEntries.Count];
				for (int i = 0; i < packageEntries.Count; i++)
				{
					// Copies the loop variable so each closure marks its own slot rather than the
					// final value of i.
					int index = i;
					packageEntries[i].Obtain(count, reason, location, () =>
					{
						packageEntryObtained[index] = true;

						for (int j = 0; j < packageEntryObtained.Length; j++)
						{
							if (!packageEntryObtained[j])
							{
								return;
							}
						}

						callback?.Invoke();
						// Cleared after the first invocation so later completions cannot run the
						// callback again.
						callback = null;
					});
				}
			}
		}

		private void ObtainStarterPackageReward()
		{
			RewardBox rewardBox = GenerateRewardBox();
			LocalPlayer.Instance.AddReward(rewardBox);
			RewardTabletWindow.OpenRewards(true, rewardBox);
		}

		private PackageType DeterminePackageType()
		{
			// The id is matched first: the first type in PackageType.Values whose name appears in
			// the id, ignoring case, wins, before entries are looked at.
			var packageName = packageId.ToLower();
			for (int i = 0; i < PackageType.Values.Count; i++)
			{
				if (packageName.Contains(PackageType.Values[i].Name.ToLower()))
				{
					return PackageType.Values[i];
				}
			}

			// Several entries without a name match always count as Mixed.
			if (packageEntries.Count > 1)
			{
				return PackageType.Mixed;
			}

			// Past this point at least one entry is required.
			var entry = packageEntries[0];
			switch (entry.Type)
			{
				case PackageEntryType.Currency:
					var currency = entry as CurrencyPackageEntry;
					if (currency.CurrencyType == CurrencyType.Hard)
					{
						return PackageType.HardCurrency;
					}
					else
					{
						return PackageType.SoftCurrency;
					}
				case PackageEntryType.Item:
					var item = entry as ItemPackageEntry;
					if (item.Item is TableVisualsItem)
					{
						return PackageType.TableVisuals;
					}
					if (item.Item is RewardBoxItem)
					{
						return PackageType.RewardBox;
					}
					if (item.Item is IngredientBagItem)
					{
						return PackageType.IngredientBags;
					}

					// Any other single item type falls back to Mixed.
					return PackageType.Mixed;
				default:
					throw new ArgumentException("Unknown package type: " + entry.Type);
			}
		}

		#endregion
		
		#region Inherited methods

		public int CompareTo(Package other)
		{
			// Promoted packages sort before unpromoted ones.
			if (HasPromotion && !other.HasPromotion)
			{
				return -1;
			}

			if(other.HasPromotion && !HasPromotion)
			{
				return 1;
			}

			if (HasPromotion && other.HasPromotion)
			{
				// Between two promotions, the one ending sooner comes first.
				return PromotionEndTime.CompareTo(other.PromotionEndTime);
			}

			if (Type == other.Type)
			{
				// The same type sorts by the effective Price, multiplier included.
				return Price.CompareTo(other.Price);
			}
			return Type.CompareTo(other.Type);
		}

		public override string ToString()
		{
			return "\"" + GetDebugName().Trim() + "\" (id: " + packageId + ")";
		}

		private string GetDebugName()
		{
			string type = Type.ToString();
			if (Type == PackageType.Mixed && Entries.Count == 1 && Entries[0] is ItemPackageEntry)
			{
				type = ((ItemPackageEntry) Entries[0]).Item.NameInSLOT;
			}

			int count = ItemCount;
			// For example, three items of one type read "3 x Type"; a count of 0 or 1 shows only
			// the type.
			return (count > 1 ? count + " x " : string.Empty) + type;
		}

		private RewardBox GenerateRewardBox()
		{
			// Every entry adds its rewards to one large shop box, without regard to the buy count.
			RewardBox result = new RewardBox(RewardBoxUsage.Shop, RewardBoxSize.Large);
			foreach (PackageEntry entry in Entries)
			{
				entry.AddRewards(result);
			}
			return result;
		}

		#endregion

		/// <summary>
		/// The list is stored as given, not copied. Entries builds a new read-only view over the
		/// new list.
		/// </summary>
		public void UpdatePackage(Price price, List<PackageEntry> entries)
		{
			this.price = price;
			packageEntries = entries;
			// Dropping the cached view makes Entries wrap the new list on its next access.
			packageEntriesReadOnly = null;
			// Type and consumability are derived again because the entries changed.
			packageType = DeterminePackageType();
			isConsumable = packageEntries.All(pe => pe.IsConsumable);
		}

		public bool Equals(Package other)
		{
			// Equality is by ID only; price and entries are ignored.
			return ID == other.ID;
		}
	}
}
