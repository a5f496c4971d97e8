/*
 * Lets the player fill one dish slot either by picking an already stored dish or by cooking a new
 * one. Show records the slot and callbacks, then builds the list of stored dishes not yet used by
 * the selected recipes. If any remain it opens the window; otherwise it calls the cook callback at
 * once. Picking the inventory button closes this window and passes the remaining dishes to the
 * inventory picker, whose choice is wrapped as a completed recipe for the dish-selected callback.
 * OnWindowInitialized must run before Show, since it stores the window and wires the buttons.
 */
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.UI.DinnerPartySelect;
using Pelsara.Jalribex.UI.DishInventory;
using Pelsara.Jalribex.UI.UIKit.Items;
using Pelsara.Jalribex.UI.UIKit.Items.Dishes;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using TMPro;

namespace Pelsara.Jalribex.UI.DinnerPartySelect
{
    [RequireComponent(typeof(Window))]
    public class DinnerPartySelectPopupWindow : SingletonBehaviour<DinnerPartySelectPopupWindow>, IOnWindowInitialized
    {
        /// <summary>
        /// Receives the slot the popup was shown for when cooking is chosen.
        /// </summary>
        public delegate void DinnerPartyCookCallback(DishSlot targetDishSlot);
		
        /// <summary>
        /// Receives the slot and the recipe built from the dish picked in the inventory.
        /// </summary>
        public delegate void DinnerPartyInventoryCallback(DishSlot targetDishSlot, SelectedRecipe selectedRecipe);

        private DinnerPartyCookCallback selectCookClicked;
        private DinnerPartyCookCallback selectInventoryClicked;
        private DinnerPartyInventoryCallback onDishSelected;

        [SerializeField]
        private DinnerPartySelectGUI selectInventoryButton;
        [SerializeField]
        private DinnerPartySelectGUI selectCookButton;
        [SerializeField]
        private Button closeButton;

        private Window window;
        private DishSlot targetDishSlot;
        private Action onCloseCallback;

        /// <summary>
        /// Recipes already chosen elsewhere; their stored dishes are kept out of the offered list.
        /// </summary>
        private IList<SelectedRecipe> selectedRecipes;

        private ServiceReference<DishInventoryService> dishInventoryService;
        protected ServiceReference<IWindowService> windowService;

        /// <summary>
        /// Stored dishes still free to offer. Show rebuilds it on every call, and it is handed on
        /// to the inventory picker.
        /// </summary>
        private List<StoredDish> storedDishes = new List<StoredDish>();

        /// <summary>
        /// Called with the owning Window; wiring the two buttons here is what routes their clicks
        /// to the handlers below.
        /// </summary>
        public void OnWindowInitialized(Window window)
        {
            this.window = window;

            selectInventoryButton.Initialize(OnSelectDishClicked);
            selectCookButton.Initialize(OnSelectCookClicked);
            
            closeButton.onClick.AddListener(OnCloseClicked);
            
            RegisterInstance(this);
        }

        public void Show(DishSlot targetDishSlot, IList<SelectedRecipe> selectedRecipes, DinnerPartyCookCallback selectCookClicked = null, DinnerPartyInventoryCallback onDishSelected = null)
        {
            this.targetDishSlot = targetDishSlot;
            this.selectedRecipes = selectedRecipes;
            this.selectCookClicked = selectCookClicked;
            this.onDishSelected = onDishSelected;
			
            storedDishes.Clear();
            storedDishes = dishInventoryService.Reference.GetStoredDishes().ToList();
            // List.Remove drops only the first equal entry, so each selected recipe hides one copy
            // of its dish: three stored copies with one already selected leave two to offer.
            for (int i = 0; i < selectedRecipes.Count; i++)
            {
                if (storedDishes.Contains(selectedRecipes[i].DishStored))
                {
                    storedDishes.Remove(selectedRecipes[i].DishStored);
                }
            }
            
            // With nothing left to pick, the window stays closed and cooking is chosen directly;
            // if there is also no cook callback, nothing happens.
            if (storedDishes.Count > 0)
            {
                window.Open();
            }
            else if (this.selectCookClicked != null)
            {
                this.selectCookClicked(this.targetDishSlot);
            }
        }
		
        private void OnSelectDishClicked () 
        {
            if (selectInventoryClicked != null)
            {
                selectInventoryClicked(targetDishSlot);
            }

            window.Close(false);
            InventorySelectPopupWindow.Instance.Show(storedDishes, (selected) =>
            {
                if (onDishSelected != null)
                {
                    // A picked stored dish counts as a completed Level1 recipe that keeps a
                    // reference to the dish itself.
                    onDishSelected(this.targetDishSlot,
                        new SelectedRecipe(selected.Recipe, IngredientQualityType.Level1, RecipeCompletionStatus.Completed,
                            selected));
                }
            });
        }

        private void OnSelectCookClicked()
        {
            if (selectCookClicked != null)
            {
                selectCookClicked(targetDishSlot);
            }
            
        }
        
        private void OnCloseClicked()
        {
            window.Close(false);
        }
    }
}
