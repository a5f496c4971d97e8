/*
 * Unlock entry for one more recipe slot, added once per slot by Locks when a level grants more
 * slots. It holds no data and takes its image from UnlockVisuals by its type.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Unlock;
using Pelsara.Jalribex.Utils;

namespace Pelsara.Jalribex.PlayerData.Locking
{
    public class RecipeSlotUnlockItem : UnlockItem
    {
        public override UnlockItem.Type UnlockType { get { return Type.RecipeSlot; } }

        public override string Description { get { return LocalizationKeys.UnlockedRecipeSlot.Localized; } }

        public override LoadableTexture Image { get { return SingletonScriptableObject<UnlockVisuals>.Instance.GetUnlockTexture(UnlockType); } }
    }
}
