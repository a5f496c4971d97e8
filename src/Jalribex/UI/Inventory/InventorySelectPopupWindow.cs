/*
 * Popup that asks whether to take a stored dish or to cook something new. Show first checks the
 * stored dishes. With none, it calls the cook callback right away and never opens the popup.
 * Otherwise it opens the option page. Choosing the inventory closes the window, switches to a dish
 * list and reopens it with nothing selected. Select closes the window and, once it is hidden,
 * hands the chosen dish to the caller.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using System.Collections.Generic;
    using System;

    using UnityEngine;
    using UnityEngine.UI;

    using Pelsara.Jalribex.General;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Jalribex.Gameplay.DishInventory;

    [RequireComponent(typeof(Window))]
    public class InventorySelectPopupWindow : SingletonBehaviour<InventorySelectPopupWindow>, IOnWindowInitialized
    {
        [SerializeField]
        private Button selectButton = default(Button);

        [SerializeField]
        private Button closeButton = default(Button);

        [SerializeField]
        private DishGUIs dishGUIs = default(DishGUIs);

        private Window window;
        /// <summary>
        /// The list shown on the dish page, given by the most recent Show.
        /// </summary>
        private List<StoredDish> storedDishes;
        
        private DishGUI selectedGUI;
        /// <summary>
        /// The dish last clicked on the dish page. It is cleared each time that page opens, so
        /// Select returns nothing unless a new click happens.
        /// </summary>
        private StoredDish selectedDish;
        private Action<StoredDish> onDishSelectedCallback;

        [SerializeField]
        private GameObject selectOptionContent = default(GameObject);
        
        [SerializeField]
        private GameObject selectDishContent = default(GameObject);

        [SerializeField]
        private InventorySelectGUI selectInventoryButton = default(InventorySelectGUI);

        [SerializeField]
        private InventorySelectGUI selectCookButton = default(InventorySelectGUI);
        

        /// <summary>
        /// Called when the player picks cooking, or straight from Show when there are no stored
        /// dishes.
        /// </summary>
        private Action cookCallback;

        public void OnWindowInitialized(Window window)
        {
            this.window = window;

            closeButton.onClick.AddListener(OnCloseClicked);
            selectButton.onClick.AddListener(OnSelectClicked);

            selectInventoryButton.Initialize(OnInventoryClicked);
            selectCookButton.Initialize(OnCookClicked);

            RegisterInstance(this);
        }

        public void Show(List<StoredDish> storedDishes, Action cookCallback,  Action<StoredDish> onDishSelectedCallback)
        {
            this.storedDishes = storedDishes;
            this.onDishSelectedCallback = onDishSelectedCallback;
            this.cookCallback = cookCallback;

            // An empty list skips the popup. The cook callback must then not be null, because it
            // is called without a check.
            if (storedDishes.Count > 0)
            {
                OpenSelectOptionContent();
            }
            else
            {
                cookCallback();
            }
        }

        private void OpenSelectOptionContent()
        {
            selectOptionContent.SetActive(true);
            selectDishContent.SetActive(false);

            window.Open();
        }

        private void OnSelectClicked()
        {
            // The callback is registered before Close, so it runs once the window has finished
            // hiding. Nothing is reported if no dish was selected.
            window.WaitForHidden(
                ()=>
                {
                    if(onDishSelectedCallback != null && selectedDish != null)
                    {
                        onDishSelectedCallback(selectedDish);
                    }
                });

            window.Close(false);
        }

        private void OnCloseClicked()
        {
            window.DispatchOnBackPressedEvent();
        }

        private void OnSelectDish(StoredDish dish)
        {
            // Recorded before the early return, so clicking the selected dish again keeps it as
            // the choice.
            selectedDish = dish;

            DishGUI dishGUI;
            if (dishGUIs.Items.TryGetValue(dish, out dishGUI))
            {
                if (selectedGUI != null)
                {
                    if (selectedGUI == dishGUI)
                    {
                        return;
                    }

                    selectedGUI.Select(false);
                }
                selectedGUI = dishGUI;
            }

            selectedGUI.Select(true);
            // Select only becomes clickable after a dish is picked, because OpenInventory disables
            // it.
            selectButton.interactable = true;
        }

        private void OnInventoryClicked()
        {
            // The page swap waits until the window is hidden, so the new content appears only when
            // the window reopens.
            window.WaitForHidden(() =>
            {
                OpenInventory();
            });

            window.Close(false);
        }

        private void OpenInventory()
        {
            selectOptionContent.SetActive(false);
            selectDishContent.SetActive(true);

            // The list is rebuilt from the last stored dishes with OnSelectDish as the click
            // callback, and any previous highlight and choice are reset.
            dishGUIs.Clear();
            dishGUIs.Populate(storedDishes, OnSelectDish);

            if(selectedGUI != null)
            {
                selectedGUI.Select(false);
                selectedGUI = null;
            }

            selectedDish = null;
            selectButton.interactable = false;

            window.Open();
        }

        private void OnCookClicked()
        {
            if(cookCallback != null)
            {
                cookCallback();
            }
        }
    }
}
