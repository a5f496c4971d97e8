/*
 * Utensil slot state shown while the utensil is locked. It adds no behavior.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using Pelsara.Jalribex.Gameplay.Utensils;

    public class InventoryUtensilGUIStateLocked : InventoryUtensilGUIState
    {
        protected override BuyableUtensil.State State
        {
            get { return BuyableUtensil.State.Locked; }
        }
    }
}
