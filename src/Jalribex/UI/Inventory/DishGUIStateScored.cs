/*
 * Shows a scored dish slot with its recipe name, total score and presentation picture. The Scored
 * flag is raised before the base initialization, and none of the fields is filled when the dish
 * has no recipe.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using Pelsara.Jalribex.UI.DishInventory;
    using UnityEngine;
    using UnityEngine.UI;

    using Pelsara.Jalribex.Gameplay.DishInventory;
    using Pelsara.Jalribex.UI.UIKit.Items.Recipes;
    using Pelsara.Jalribex.UI.Generic;

    public class DishGUIStateScored : DishGUIState
    {
        [SerializeField]
        private Text title = null;

        [SerializeField]
        private Text score = null;

        [SerializeField]
        private RawImage image = null;

        protected override StoredDish.Slot State
        {
            get { return StoredDish.Slot.Scored; }
        }

        public override void Initialize(StoredDish targetItem)
        {
            Scored = true;

            base.Initialize(targetItem);

            if (dish.Recipe != null)
            {
                if (title != null)
                {
                    title.text = dish.Recipe.DisplayName;
                }

                if (score != null)
                {
                    // TotalScore is shown as plain text, so a score of 42 shows as "42".
                    score.text = dish.TotalScore.ToString();
                }

                var texture = dish.Recipe.PresentationGUITexture;
                // The texture is loaded on demand before it is given to the image.
                if (!texture.IsLoaded)
                {
                    texture.Load();
                }
                image.texture = texture.Texture;
            }

        }
    }
}
