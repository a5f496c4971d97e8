/*
 * Adds no members; its behavior comes from the generic base, closed over Guest and
 * DishSelectionGuestOptionGUI.
 */
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Generic;

namespace Pelsara.Jalribex.UI.UIKit.Items.Guests {
    public class
        DishSelectionGuestOptionsGUIs : AnimatedItemDictionaryGUI<Guest, DishSelectionGuestOptionGUI> {
    }
}
