/*
 * Unlock entry for one more dinner party dish slot. It holds no data, shows a fixed localized text
 * and returns null for its image.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.PlayerData.Locking
{
    public class DinnerPartyDishSlotUnlockItem : UnlockItem
    {
        public override UnlockItem.Type UnlockType { get { return Type.DinnerPartyDishSlot; } }

        public override string Description { get { return LocalizationKeys.UnlockedDinnerPartyDishSlot.Localized; } }

        public override LoadableTexture Image { get { return null; } }
    }
}
