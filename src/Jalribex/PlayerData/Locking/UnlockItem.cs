/*
 * Base type for anything the player can unlock: each subclass reports its kind through the nested
 * Type enum, along with a description and an image for display, and ToString returns the
 * description.
 */
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.PlayerData.Locking
{
	public abstract class UnlockItem
	{
		#region Public Properties
		public abstract Type UnlockType {
			get;
		}

		public abstract string Description {
			get;
		}

		public abstract LoadableTexture Image {
			get;
		}
		#endregion

		#region Classes & Enums
		public enum Type
		{
			LevelUp,
			KitchenVisual,
			Cuisine,
			Recipe,
			RecipeSlot,
			DinnerPartyDishSlot,
			TableSeat,
			InventoryDishSlot,
			TableItem
		}
		#endregion

		#region Public Methods
		public override string ToString ()
		{
			return this.Description;
		}
		#endregion
	}
}
