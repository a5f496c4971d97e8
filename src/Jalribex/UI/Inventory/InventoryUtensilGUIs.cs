/*
 * Dictionary-backed list of utensil widgets, keyed by utensil, with no added behavior.
 */
using Pelsara.Jalribex.Gameplay.Utensils;
using Pelsara.Jalribex.UI.Generic;

namespace Pelsara.Jalribex.UI.Inventory
{
    public class InventoryUtensilGUIs : AnimatedItemDictionaryGUI<BuyableUtensil, InventoryUtensilGUI>
    {

    }
}
