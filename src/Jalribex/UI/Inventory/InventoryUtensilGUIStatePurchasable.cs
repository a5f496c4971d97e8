/*
 * Utensil slot state for buyable utensils. It derives from the owned state, so a click still
 * selects the utensil, and it also shows the price.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using UnityEngine;
    using Pelsara.Jalribex.Gameplay.Utensils;
    using Pelsara.Jalribex.UI.Shop;

    public class InventoryUtensilGUIStatePurchasable : InventoryUtensilGUIStateOwned
    {
        [SerializeField]
        private PriceGUI price = null;

        protected override BuyableUtensil.State State
        {
            get { return BuyableUtensil.State.Purchasable; }
        }

        public override void Initialize(BuyableUtensil targetItem)
        {
            base.Initialize(targetItem);
            // Shows the price of the utensil's single-item shop package for a quantity of 1.
            price.SetPrice(targetItem.ShopItem.SingleItemPackage.Price, 1);
        }
    }
}
