/*
 * A consumable item for a live-event drop is identified by a plain string name and registers
 * itself under that name when constructed.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public class LiveEventItem : Item<string, LiveEventItem>
	{
		private string itemName;

		public LiveEventItem(string itemName)
		{
			this.itemName = itemName;

			// Only the first instance per name is registered. Later instances with the same name
			// stay unregistered, so GetItem keeps returning the first one and Add never sees a
			// duplicate key.
			if (GetItem(NameInSLOT) == null)
			{
				RegisterItem(NameInSLOT, this);
			}
		}

		public override string NameInSLOT { get { return itemName; } }
		public override ItemPersistenceType PersistenceType { get { return ItemPersistenceType.Consumable; } }
	}
}
