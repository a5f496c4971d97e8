using System;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Dishes
{
    /// <summary>
    /// A dish slot of the dinner party: the recipe placed in it with the guests' opinion of it
    /// (disliked, neutral, liked), an empty owned slot, or a locked one to buy.
    /// </summary>
    public class DishSlotGUI : InteractableItemGUI<DishSlot>
    {
        [SerializeField]
        private Text recipeNameText;

        [SerializeField]
        private GameObject emptyState;

        [SerializeField]
        private GameObject lockedState;

        /// <summary>
        /// Indexed by the slot's preference: 0 disliked, 1 neutral, 2 liked.
        /// </summary>
        [SerializeField]
        private GameObject[] preferenceIcons = new GameObject[0];

        public override void Initialize(DishSlot targetItem, Action<DishSlot> targetPointerClickCallback)
        {
            base.Initialize(targetItem, targetPointerClickCallback);
            UpdateDisplay();
        }

        public void UpdateDisplay()
        {
            bool hasRecipe = item.HasRecipe;
            lockedState.SetActive(!item.IsOwned);
            emptyState.SetActive(item.IsOwned && !hasRecipe);
            recipeNameText.gameObject.SetActive(hasRecipe);
            recipeNameText.text = hasRecipe ? item.SelectedRecipe.Recipe.DisplayName : string.Empty;
            for (int i = 0; i < preferenceIcons.Length; i++)
            {
                preferenceIcons[i].SetActive(hasRecipe && item.Preference == i);
            }
        }
    }
}
