/*
 * Utensil slot state for owned utensils. A click selects the utensil in the utensils tab.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using UnityEngine.EventSystems;
    using Pelsara.Jalribex.Gameplay.Utensils;

    public class InventoryUtensilGUIStateOwned : InventoryUtensilGUIState, IPointerClickHandler
    {
        protected override BuyableUtensil.State State
        {
            get { return BuyableUtensil.State.Owned; }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Initialize must run before any click, because utensilsInventory is set in the base
            // Initialize.
            utensilsInventory.SelectUtensil(item);
        }
    }
}
