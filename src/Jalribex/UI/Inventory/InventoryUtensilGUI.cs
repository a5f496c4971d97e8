/*
 * Widget for one utensil in the utensils tab. It passes the utensil to every state child it holds,
 * shows a selection marker, and on click plays a sound and reports the utensil to the click
 * callback. The states are refreshed together through UpdateStates.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using Pelsara.Jalribex.Gameplay.Utensils;
    using Pelsara.Jalribex.UI.Generic;
    using System;
    using Pelsara.Jalribex.UI.UIKit.Items.Recipes;

    public class InventoryUtensilGUI : MonoBehaviour, IItemGUI<BuyableUtensil>, IPointerClickHandler
    {
        [SerializeField]
        private InventoryUtensilGUIState[] guiStates = null;

        [SerializeField]
        private Image selected = default(Image);

        /// <summary>
        /// The utensil this widget stands for, set in Initialize and passed back on click.
        /// </summary>
        private BuyableUtensil storedDish = null;
        private RecipeGUIStatus currentGUIStatus;

        private Action<BuyableUtensil> onRecipeCallback;

        public void Initialize(BuyableUtensil targetItem)
        {
            storedDish = targetItem;

            foreach (var state in guiStates)
            {
                state.Initialize(storedDish);
            }

        }

        public void Select(bool active)
        {
            // Only the selection marker's object is switched on or off.
            selected.gameObject.SetActive(active);
        }

        public void OnShow()
        {

        }

        public void UpdateStates()
        {
            foreach (var state in guiStates)
            {
                state.UpdateState();
            }
        }

        public void SetClickCallback(Action<BuyableUtensil> targetOnRecipeCallback)
        {
            onRecipeCallback = targetOnRecipeCallback;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The sound plays on every click, even when no callback is set.
            AudioController.Play("menu_general_button_select");
            if (onRecipeCallback != null)
            {
                onRecipeCallback(storedDish);
            }
        }
    }
}
