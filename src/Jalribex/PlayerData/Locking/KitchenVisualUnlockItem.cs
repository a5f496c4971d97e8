/*
 * Wraps an unlocked kitchen visual as an unlock entry of type KitchenVisual, using the visual's
 * presentation texture as its image.
 */
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.PlayerData.Locking
{
    public class KitchenVisualUnlockItem : UnlockItem
    {
        private KitchenVisual kitchenVisual;

        public KitchenVisualUnlockItem(KitchenVisual kitchenVisual)
        {
            this.kitchenVisual = kitchenVisual;
        }

        public KitchenVisual KitchenVisual { get { return kitchenVisual; } }

        /// <summary>
        /// The display name is returned as it is, not placed in a localized template as
        /// CuisineUnlockItem does.
        /// </summary>
        public override string Description { get { return kitchenVisual.DisplayName; } }

        public override UnlockItem.Type UnlockType { get { return Type.KitchenVisual; } }

        public override LoadableTexture Image { get { return kitchenVisual.PresentationGUITexture; } }
    }
}
