/*
 * Wraps an unlocked cuisine as an unlock entry of type Cuisine. Its description puts the cuisine's
 * display name into a localized format string, and its image is the cuisine's presentation
 * texture.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.PlayerData.Locking
{
    public class CuisineUnlockItem : UnlockItem
    {
        private Cuisine cuisine;

        public CuisineUnlockItem(Cuisine cuisine)
        {
            this.cuisine = cuisine;
        }

        public Cuisine Cuisine { get { return cuisine; } }

        public override string Description { get { return string.Format(LocalizationKeys.UnlockedCuisine.Localized, cuisine.DisplayName); } }

        public override UnlockItem.Type UnlockType { get { return Type.Cuisine; } }

        public override LoadableTexture Image { get { return cuisine.PresentationGUITexture; } }
    }
}
