using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Generic;

namespace Pelsara.Jalribex.UI.UIKit.Items.Guests {
    /// <summary>
    /// The guests that can be invited to the dinner party.
    /// </summary>
    public class GuestInviteWindowGuestOptionsGUIs : AnimatedItemDictionaryGUI<Guest, GuestInviteWindowGuestOptionGUI> {
    }
}
