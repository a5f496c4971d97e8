/*
 * Base class for everything sold in the shop. Each item is identified by NameInSLOT, which
 * Inventory maps to a backend id. Ownership is read from the player inventory, minus the units
 * reserved locally on this instance. The persistence type decides how Obtain behaves. Instant
 * items only raise OnObtained, and a permanent item that is already owned skips the backend.
 * Everything else goes through Inventory.Obtain, and OnObtained fires once the matching
 * player-data update arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.PackageEntries;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Tools;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public abstract class Item
	{
		public delegate void OnObtainedItem();

		private static readonly ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();

		public OnObtainedItem OnObtainedCallback;

		/// <summary>
		/// Units promised locally but not yet consumed; they are hidden from OwnedCount. Reserve,
		/// CancelReservation and Consume keep it at zero or above.
		/// </summary>
		private int reservedCount;

		private ReadOnlyCollection<Package> itemPackagesReadOnly;

		public abstract string NameInSLOT { get; }

		public abstract ItemPersistenceType PersistenceType { get; }

		/// <summary>
		/// On first access it caches the shop packages that contain this item as their only entry,
		/// sorted by ascending item count. Later shop changes are not seen.
		/// </summary>
		public IList<Package> ItemPackages
		{
			get
			{
				if (itemPackagesReadOnly == null)
				{
					var itemPackages = new List<Package>((from p in spilService.Reference.Shop.GetPackagesContainingItem(this) where p.Entries.Count == 1 select p));
					itemPackages.Sort(CompareByItemCount);
					itemPackagesReadOnly = itemPackages.AsReadOnly();
				}

				return itemPackagesReadOnly;
			}
		}

		/// <summary>
		/// Uses the localization key "Item" plus the name, for example "Iteminventorydishslot_0".
		/// </summary>
		public virtual string DisplayName
		{
			get
			{
				return Localization.Localize("Item" + NameInSLOT);
			}
		}

		public virtual float PriceMultiplier
		{
			get
			{
				return 1f;
			}
		}

		private static int CompareByItemCount(Package a, Package b)
		{
			return a.ItemCount - b.ItemCount;
		}

		/// <summary>
		/// Returns the package with the fewest units, or null when no single-entry package exists.
		/// </summary>
		public Package SingleItemPackage
		{
			get
			{
				if (ItemPackages.Count == 0)
				{
					return null;
				}

				return ItemPackages[0];
			}
		}

		/// <summary>
		/// Checks run in order: the development flag gives 99, Instant items give 0, and a
		/// permanent item missing from the shop counts as 1. Otherwise the backend count is reduced
		/// by the reservations. For example, 3 in the backend with 1 reserved gives 2.
		/// </summary>
		public int OwnedCount
		{
			get
			{
				if (DevelopmentConfig.PackageAmount99)
				{
					return 99;
				}
				else if (IsInstant)
				{
					return 0;
				}
				else if (!IsValid && IsPermanent)
				{
					return 1;
				}

				return spilService.Reference.Inventory.GetItemOwnedCount(NameInSLOT) - reservedCount;
			}
		}

		public int ReservedCount
		{
			get
			{
				return reservedCount;
			}
		}

		public bool IsValid
		{
			get
			{
				return spilService.Reference.Inventory.IsValidItemName(NameInSLOT);
			}
		}

		/// <summary>
		/// Mirrors OwnedCount: Instant items are never owned and unknown permanent items always
		/// are.
		/// </summary>
		public bool IsOwned
		{
			get
			{
				if (IsInstant)
				{
					return false;
				}
				else if (!IsValid && IsPermanent)
				{
					return true;
				}
				else
				{
					return OwnedCount > 0;
				}
			}
		}

		/// <summary>
		/// Invalid items return without invoking the callback. An owned permanent item invokes the
		/// callback at once without raising OnObtained. Other non-instant items raise OnObtained
		/// and the callback only after the backend confirms the add. Instant items raise both
		/// immediately.
		/// </summary>
		public void Obtain(int count, string reason, TrackLocation location, Action inventoryUpdatedCallback = null)
		{
			if (!IsValid)
			{
				return;
			}

			if (!IsInstant)
			{
				if (IsOwned && IsPermanent)
				{
					if (inventoryUpdatedCallback != null)
					{
						inventoryUpdatedCallback();
					}
				}
				else
				{
					spilService.Reference.Inventory.Obtain(this, count, reason, location, inventoryUpdatedCallback:
						() =>
						{
							OnObtained(count);
							if (inventoryUpdatedCallback != null)
							{
								inventoryUpdatedCallback();
							}
						});
				}
			}
			else
			{
				OnObtained(count);
				if (inventoryUpdatedCallback != null)
				{
					inventoryUpdatedCallback();
				}
			}
		}

		public void Obtain(string reason, TrackLocation location, Action inventoryUpdatedCallback)
		{
			Obtain(1, reason, location, inventoryUpdatedCallback);
		}

		/// <summary>
		/// The IsValid check is needed because Obtain never calls back for invalid items, and the
		/// wait loop would otherwise yield forever. After that, it yields one frame at a time until
		/// the callback sets the flag.
		/// </summary>
		public IEnumerator ObtainEnumerator(int count, string reason, TrackLocation location)
		{
			if (!IsValid)
			{
				yield break;
			}

			bool obtainComplete = false;
			Obtain(count, reason, location, inventoryUpdatedCallback:
				() =>
				{
					obtainComplete = true;
				});

			while (!obtainComplete)
			{
				yield return null;
			}
		}

		public IEnumerator ObtainEnumerator(string reason, TrackLocation location)
		{
			return ObtainEnumerator(1, reason, location);
		}

		public void Reserve()
		{
			reservedCount++;
		}
		
		/// <summary>
		/// Clamped so that cancelling more often than reserving cannot make the count negative.
		/// </summary>
		public void CancelReservation()
		{
			reservedCount--;
			if (reservedCount < 0)
			{
				reservedCount = 0;
			}
		}

		protected virtual void OnObtained(int count)
		{
			if (OnObtainedCallback != null)
			{
				OnObtainedCallback();
			}
		}

		public bool IsConsumable
		{
			get
			{
				return PersistenceType == ItemPersistenceType.Consumable;
			}
		}
		
		public bool IsPermanent
		{
			get
			{
				return PersistenceType == ItemPersistenceType.Permanent;
			}
		}

		public bool IsInstant
		{
			get
			{
				return PersistenceType == ItemPersistenceType.Instant;
			}
		}
		
		public virtual Texture GUITexture
		{
			get
			{
				return null;
			}
		}

		public virtual GameObject Prefab
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// OwnedCount plus ReservedCount equals the raw backend count, so reserved units can still
		/// be consumed. For example, with 3 owned and 1 reserved, the check sees 3, one unit is
		/// removed and the reservation drops to 0, leaving OwnedCount at 2.
		/// </summary>
		public void Consume(string reason, TrackLocation location)
		{
			if (OwnedCount + ReservedCount <= 0)
			{
				throw new InvalidOperationException("Cannot consume item that is not owned.");
			}
			
			spilService.Reference.Inventory.Consume(this, reason, location);
			reservedCount--;
			if (reservedCount < 0)
			{
				reservedCount = 0;
			}
		}

		public override string ToString()
		{
			return NameInSLOT +" (" + OwnedCount + " owned)";
		}

		/// <summary>
		/// The base version throws; only item types that override it can be placed in a reward box.
		/// </summary>
		internal virtual void AddRewards(RewardBox result, int count)
		{
			throw new InvalidOperationException("Cannot add rewards for this item type");
		}
	}
}
