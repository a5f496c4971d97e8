/*
 * Creates one permanent item for each inventory dish slot. Indexes run from 0 up to the
 * InventoryDishCount of the maximum level record, and names look like "inventorydishslot_2". A
 * static list holds the slots in creation order for counting them and finding the next one to buy.
 */
using System.Collections.Generic;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Sheets;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public class InventoryDishSlotItem : Item<int, InventoryDishSlotItem>
	{
		private const string ITEMPREFIX = "inventorydishslot";

		private static readonly ServiceReference<ProgressionService> progressionService = new ServiceReference<ProgressionService>();
		
		private int dishNumber;

		public InventoryDishSlotItem(int dishNumber)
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
		/// A slot can be bought when it is unowned and its index is below the player's
		/// InventoryDishSlotUnlockedCount. For example, with 3 unlocked, slots 0 to 2 qualify.
		/// </summary>
		public bool IsPurchasable
		{
			get { return !IsOwned && DishNumber < 
					LocalPlayer.Instance.Locks.InventoryDishSlotUnlockedCount.Value; }
		}
		
		/// <summary>
		/// Sizes the slot list from the maximum level record rather than the current one.
		/// </summary>
		public static void GenerateAllItems(List<Item> items)
		{
			int dishSlotsUnlockableCount = progressionService.Reference.MaximumLevelRecord.InventoryDishCount;
			
			for (int i = 0; i < dishSlotsUnlockableCount; i++)
			{
				var item = new InventoryDishSlotItem(i);
				items.Add(item);
				RegisterItem(i, item);
				inventoryDishSlotItems.Add(item);
			}
		}
		
		/// <summary>
		/// Adds 1 for every slot whose count is above zero, whatever the amount. The cast reaches
		/// the base instance property, which the static OwnedCount hides.
		/// </summary>
		public static int OwnedCount
		{
			get
			{
				int count = 0;
				for (int i = 0; i < inventoryDishSlotItems.Count; i++)
				{
					count += ((Item)inventoryDishSlotItems[i]).OwnedCount > 0 ? 1 : 0;
				}
				return count;
			}
		}

		/// <summary>
		/// Returns the first unowned slot in creation order, which is the lowest index. It returns
		/// null when all slots are owned.
		/// </summary>
		public static InventoryDishSlotItem NextInventoryDishSlotItemToBuy
		{
			get
			{
				for (int i = 0; i < inventoryDishSlotItems.Count; i++)
				{
					//Assumes that they are sorted by ID.
					if (!inventoryDishSlotItems[i].IsOwned)
						return inventoryDishSlotItems[i];
				}
				return null;
			}
		}

		/// <summary>
		/// Taken from the level record on each call, not from the list.
		/// </summary>
		public static int TotalCount
		{
			get
			{
				return progressionService.Reference.MaximumLevelRecord.InventoryDishCount;
			}
		}

		private static List<InventoryDishSlotItem> inventoryDishSlotItems = new List<InventoryDishSlotItem>();
	}
}
