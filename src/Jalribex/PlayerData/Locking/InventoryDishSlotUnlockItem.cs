/*
 * Unlock entry for extra inventory dish slots, as returned by Locks.AddInventorySlot. It holds no
 * data, shows a fixed localized text and takes its image from the shared UnlockVisuals asset,
 * looked up by its own unlock type.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Unlock;
using Pelsara.Jalribex.Utils;

namespace Pelsara.Jalribex.PlayerData.Locking
{
    public class InventoryDishSlotUnlockItem : UnlockItem
    {
        public override UnlockItem.Type UnlockType { get { return Type.InventoryDishSlot; } }

        public override string Description { get { return LocalizationKeys.UnlockedInventoryDishSlot.Localized; } }

        public override LoadableTexture Image { get { return SingletonScriptableObject<UnlockVisuals>.Instance.GetUnlockTexture(UnlockType); } }
    }
}
