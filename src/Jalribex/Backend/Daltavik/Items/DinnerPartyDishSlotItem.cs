/*
 * Creates one permanent item for each dinner-party dish slot. Indexes run from 0 up to the
 * DinnerPartyDishCount of the maximum level record, and names look like "dinnerpartydishslot_0". A
 * static list keeps the slots in creation order, which OwnedCount and
 * NextDinnerPartyDishSlotItemToBuy read.
 */
using System.Collections.Generic;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Sheets;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public class DinnerPartyDishSlotItem : Item<int, DinnerPartyDishSlotItem>
	{
		private const string ITEMPREFIX = "dinnerpartydishslot";

		private static readonly ServiceReference<ProgressionService> progressionService = new ServiceReference<ProgressionService>();
		
		private int dishNumber;

		public DinnerPartyDishSlotItem(int dishNumber)
		{
			this.dishNumber = dishNumber;
		}

		public int DishNumber
		{
			get { return dishNumber; }
		}

		public override string NameInSLOT
		{
			get
			{
				return ITEMPREFIX + "_" + dishNumber;
			}
		}

		public override ItemPersistenceType PersistenceType
		{
			get { return ItemPersistenceType.Permanent; }
		}

		/// <summary>
		/// True only for a slot that is not yet owned and whose index is below the player's
		/// unlocked count. With 2 slots unlocked, only slots 0 and 1 qualify.
		/// </summary>
		public bool IsPurchasable
		{
			get
			{
				return !IsOwned && DishNumber < 
					LocalPlayer.Instance.Locks.DinnerPartyDishSlotUnlockedCount.Value;
			}
		}
		
		public static void GenerateAllItems(List<Item> items)
		{
			// Reads the slot count from the maximum level record, so slots for every level exist
			// from the start.
			int dishSlotsInspirationCount = progressionService.Reference.MaximumLevelRecord.DinnerPartyDishCount;
			
			for (int i = 0; i < dishSlotsInspirationCount; i++)
			{
				var item = new DinnerPartyDishSlotItem(i);
				items.Add(item);
				RegisterItem(i, item);
				dinnerPartyDishItems.Add(item);
			}
		}
		
		/// <summary>
		/// Counts slots, not units: each slot with a positive count adds 1. The cast is needed
		/// because this static property hides the inherited instance OwnedCount.
		/// </summary>
		public static int OwnedCount
		{
			get
			{
				int count = 0;
				for (int i = 0; i < dinnerPartyDishItems.Count; i++)
				{
					count += ((Item)dinnerPartyDishItems[i]).OwnedCount > 0 ? 1 : 0;
				}
				return count;
			}
		}

		/// <summary>
		/// Returns the lowest-index unowned slot, or null when every slot is owned.
		/// </summary>
		public static DinnerPartyDishSlotItem NextDinnerPartyDishSlotItemToBuy
		{
			get
			{
				for (int i = 0; i < dinnerPartyDishItems.Count; i++)
				{
					//Assumes that they are sorted by ID.
					if (!dinnerPartyDishItems[i].IsOwned)
						return dinnerPartyDishItems[i];
				}
				return null;
			}
		}

		/// <summary>
		/// Reads the level record on each call instead of using the list's size.
		/// </summary>
		public static int TotalCount
		{
			get
			{
				return progressionService.Reference.MaximumLevelRecord.DinnerPartyDishCount;
			}
		}

		private static List<DinnerPartyDishSlotItem> dinnerPartyDishItems = new List<DinnerPartyDishSlotItem>();
	}
}
