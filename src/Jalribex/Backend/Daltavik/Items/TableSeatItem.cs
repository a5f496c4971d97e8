/*
 * One permanent item exists per table seat, numbered from 0 up to the seat count of the
 * progression service's maximum level record. A static list keeps the seats in number order. The
 * two static properties read that list to count owned seats and to find the first seat not yet
 * owned.
 */
using System.Collections.Generic;
using UnityEngine;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General.Progress;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public class TableSeatItem : Item<int, TableSeatItem>
	{
		private const string ITEMPREFIX = "tableseat";

		private static List<TableSeatItem> tableSeatItems = new List<TableSeatItem>();
		/// <summary>
		/// GenerateAllItems reads the seat count through this reference, so the progression service
		/// must be resolvable before items are generated.
		/// </summary>
		private static ServiceReference<ProgressionService> progressionService;
		private int seatNumber;

		public TableSeatItem(int seatNumber)
		{
			this.seatNumber = seatNumber;
		}

		public int SeatNumber { get { return seatNumber; } }
		public override string NameInSLOT { get { return ITEMPREFIX + "_" + seatNumber; } }

		public override ItemPersistenceType PersistenceType
		{
			get
			{
				return ItemPersistenceType.Permanent;
			}
		}

		public static void GenerateAllItems(List<Item> items)
		{
			// A seat count of 4 creates seats 0 to 3, named tableseat_0 to tableseat_3. A second
			// run would throw in RegisterItem on the duplicate key 0.
			for (int i = 0; i < progressionService.Reference.MaximumLevelRecord.TableSeatCount; i++)
			{
				TableSeatItem item = new TableSeatItem(i);
				items.Add(item);
				RegisterItem(i, item);
				tableSeatItems.Add(item);
			}
		}

		/// <summary>
		/// Hides the base OwnedCount and counts seats owned at least once rather than summing
		/// units: per-seat counts of 1, 0 and 2 give 2.
		/// </summary>
		public static new int OwnedCount
		{
			get
			{
				int ownedCount = 0;

				for (int i = 0; i < tableSeatItems.Count; i++)
				{
					// The cast to Item reaches the base instance OwnedCount, which this static
					// property hides.
					ownedCount += ((Item)tableSeatItems[i]).OwnedCount > 0 ? 1 : 0;
				}
				return ownedCount;
			}
		}

		public static TableSeatItem NextTableSeatItemToBuy
		{
			get
			{
				// Scans in seat order, so the lowest-numbered unowned seat is offered first.
				// Returns null when every seat is owned or none were generated.
				for (int i = 0; i < tableSeatItems.Count; i++)
				{
					if (((Item)tableSeatItems[i]).OwnedCount == 0)
					{
						return tableSeatItems[i];
					}
				}

				return null;
			}
		}
	}
}
