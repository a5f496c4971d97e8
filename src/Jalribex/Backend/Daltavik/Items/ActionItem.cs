/*
 * Defines action items named "action_" plus the ActionType value. Their persistence is Instant, so
 * obtaining one only raises its obtained callback and never writes to the player inventory.
 * Inventory.LoadItems finds GenerateAllItems by reflection.
 */
using System.Collections.Generic;
using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public class ActionItem : Item<ActionType, ActionItem>
	{
		private const string ITEMPREFIX = "action";

		private ActionType actionType;

		private ActionItem(ActionType actionType)
		{
			this.actionType = actionType;
		}

		public override string NameInSLOT
		{
			get
			{
				return "action_" + actionType;
			}
		}

		public override ItemPersistenceType PersistenceType
		{
			get
			{
				return ItemPersistenceType.Instant;
			}
		}

		public static void GenerateAllItems(List<Item> items)
		{
			GenerateAllItemsForEnum(items);
		}
	}
}
