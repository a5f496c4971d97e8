/*
 * Unlock entry for reaching a player level. Its description puts the level number into a localized
 * format string, and its image comes from the shared UnlockVisuals asset by the LevelUp type.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Unlock;
using Pelsara.Jalribex.Utils;

namespace Pelsara.Jalribex.PlayerData.Locking
{
    public class PlayerLevelUnlockItem : UnlockItem
    {
        /// <summary>
        /// Locks.AddFollowers passes the level reached after the whole gain, so several entries
        /// from one gain carry the same number.
        /// </summary>
        private int playerLevel;

        public PlayerLevelUnlockItem(int playerLevel)
        {
            this.playerLevel = playerLevel;
        }

        public override string Description { get { return string.Format(LocalizationKeys.UnlockedPlayerLevel.Localized, playerLevel); } }

        public override UnlockItem.Type UnlockType { get { return Type.LevelUp; } }

        public override LoadableTexture Image { get { return SingletonScriptableObject<UnlockVisuals>.Instance.GetUnlockTexture(UnlockType); } }
    }
}
