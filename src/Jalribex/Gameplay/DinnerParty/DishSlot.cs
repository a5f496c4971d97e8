using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.Products.Recipes;

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
	/// <summary>
	/// One dish place of a dinner party being prepared: its shop item (owned or still to buy), the
	/// dish put in it, and how the invited guests take that dish (0 disliked by someone, 1 neutral,
	/// 2 liked by someone).
	/// </summary>
	public class DishSlot
	{
		private readonly DinnerPartyDishSlotItem item;
		private SelectedRecipe selectedRecipe;
		private int preference = 1;

		public DishSlot( DinnerPartyDishSlotItem item )
		{
			this.item = item;
		}

		public DinnerPartyDishSlotItem Item { get { return item; } }
		public bool IsOwned { get { return item.IsOwned; } }
		public bool IsPurchasable { get { return item.IsPurchasable; } }

		/// <summary>
		/// Only an owned slot takes a dish.
		/// </summary>
		public bool IsRecipeSlotAvailable { get { return IsOwned; } }

		public bool HasRecipe { get { return selectedRecipe.Recipe != null; } }
		public SelectedRecipe SelectedRecipe { get { return selectedRecipe; } }
		public int Preference { get { return preference; } }

		public void SetRecipe( SelectedRecipe targetSelectedRecipe )
		{
			selectedRecipe = targetSelectedRecipe;
		}

		public void SetPreference( int targetPreference )
		{
			preference = targetPreference;
		}
	}
}
