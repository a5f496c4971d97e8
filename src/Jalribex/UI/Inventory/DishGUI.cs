/*
 * Shows one stored dish in an inventory list. Initialize hands the dish to every configured
 * DishGUIState, Select toggles the highlight image, and a click plays a sound and passes the dish
 * to the callback set through SetClickCallback.
 */
using Pelsara.Pooling;
using Pelsara.Jalribex.UI.DishInventory;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.UIKit.Items.Recipes;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Inventory
{
    public class DishGUI : MonoBehaviour, IItemGUI<StoredDish>, IPointerClickHandler
    {
        #region Private Properties

        [SerializeField]
        private DishGUIState[] guiStates;

        [SerializeField]
        private Image selected;

        private StoredDish storedDish;
        private RecipeGUIStatus currentGUIStatus;
        private Action<StoredDish> onRecipeCallback;

        #endregion

        #region IItemGUI Implementation
        public void Initialize(StoredDish targetItem)
        {
            storedDish = targetItem;

            // Each state receives the same dish through its own Initialize, and an empty array
            // leaves nothing to set up.
            foreach (DishGUIState guiState in guiStates)
            {
                // If we need to do anything regarding to the looks of items
                // Because of different states of the player
                guiState.Initialize(storedDish);
            }
        }

        #endregion
        public void Select(bool active)
        {
            selected.gameObject.SetActive(active);
        }

        public void OnShow()
        {

        }

        private void UpdateStates()
        {
            // Refreshes every state that was given the dish in Initialize.
            foreach (DishGUIState guiState in guiStates)
            {
                guiState.UpdateState();
            }
        }

        public void SetClickCallback(Action<StoredDish> targetOnRecipeCallback)
        {
            onRecipeCallback = targetOnRecipeCallback;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The click sound plays even if no callback has been set, in which case the click has
            // no other effect.
            AudioController.Play("menu_general_button_select");

            if (onRecipeCallback != null)
            {
                onRecipeCallback(storedDish);
            }
        }
    }
}
