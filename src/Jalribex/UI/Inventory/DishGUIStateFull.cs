/*
 * Shows a filled dish slot with the recipe's display name and presentation picture. Nothing is
 * drawn when the slot's dish has no recipe.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using Pelsara.Jalribex.UI.DishInventory;
    using UnityEngine;
    using UnityEngine.UI;

    using Pelsara.Jalribex.Gameplay.DishInventory;
    
    public class DishGUIStateFull : DishGUIState
    {
        [SerializeField]
        private Text title = default(Text);

        [SerializeField]
        private RawImage image = null;

        protected override StoredDish.Slot State
        {
            get { return StoredDish.Slot.Full; }
        }

        public override void Initialize(StoredDish targetItem)
        {
            base.Initialize(targetItem);

            if (dish.Recipe != null)
            {
                if(title != null)
                {
                    // The title is optional and is skipped when it is not assigned.
                    title.text = dish.Recipe.DisplayName;
                }

                var texture = dish.Recipe.PresentationGUITexture;
                // The texture is loaded on demand, so its Texture can be read straight away.
                if (!texture.IsLoaded)
                {
                    texture.Load();
                }
                image.texture = texture.Texture;
            }
        }
    }
}
