/*
 * Manages the dishes tab of the inventory. Each time the tab is shown, it rebuilds the slot list:
 * filled slots first, then empty unlocked ones, then at most one slot that can be bought.
 * Selecting a filled slot opens SelectedDishView beside the list. The slot counter lives in the
 * inventory window's header, so this tab turns it on while visible and off otherwise.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using System;

    using UnityEngine;

    using Pelsara.Framework.Core.ServiceLocator;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Jalribex.Gameplay.DishInventory;
    using Pelsara.Jalribex.Backend.Daltavik;
    using Pelsara.Jalribex.Gameplay.Locations;
    using Pelsara.Jalribex.PlayerData;

    public class DishesInventory : InventoryCategory
    {
        [SerializeField]
        private DishGUIs dishesGuis = null;

        [SerializeField]
        private SelectedDishView selectedView = null;

        /// <summary>
        /// The slot widget that is highlighted right now, or null when none is.
        /// </summary>
        private DishGUI selectedGUI = null;

        private ServiceReference<DishInventoryService> dishInventoryService = new ServiceReference<DishInventoryService>();
        private DishSlotsAmountGUI slotsAmount;

        public override void Initialize(Action<InventoryCategory> onSelect)
        {
            base.Initialize(onSelect);

            selectedView.Initialize();

            // The counter is looked up in the header of the inventory window. It starts hidden
            // until the dishes tab is shown.
            slotsAmount = (WindowID.Main.Inventory.GetWindow() as InventoryWindow).HeaderWindow.GetComponentInChildren<DishSlotsAmountGUI>();
            slotsAmount.gameObject.SetActive(false);
        }

        public override void Show()
        {
            base.Show();

            // A highlight left from the last visit is cleared, because the widgets are about to be
            // rebuilt.
            if (selectedGUI != null)
            {
                selectedGUI.Select(false);
                selectedGUI = null;
            }

            ShowDishes();

            slotsAmount.gameObject.SetActive(true);
        }

        public override void Hide()
        {
            selectedView.Hide();
            slotsAmount.gameObject.SetActive(false);

            base.Hide();
        }

        private void ShowDishes()
        {
            var numberSlot = dishInventoryService.Reference.UnlockedDishCount;

            var inventoryMaxSize = dishInventoryService.Reference.MaxDishCount;
            dishesGuis.Clear();

            // Populating with an empty list resets the list and stores OnSelectDish, so every
            // AddItem below gets that click callback.
            dishesGuis.Populate(new System.Collections.Generic.List<StoredDish>(), OnSelectDish);

            var dishesInMyInventory = dishInventoryService.Reference.GetStoredDishes();
            // Capped at the unlocked count. With 6 stored dishes and 5 unlocked slots, only the
            // first 5 are shown.
            var numberFullSlots = Mathf.Min(dishesInMyInventory.Count, numberSlot);
            for (var i=0; i<numberFullSlots; ++i)
            {
                dishesGuis.AddItem(dishesInMyInventory[i]);
            }

            // With 5 unlocked slots and 3 stored dishes this adds 2 empty slots. When there are
            // more stored dishes than unlocked slots, the result is negative and no slot is added.
            var numberEmptySlots = numberSlot - dishesInMyInventory.Count;
            for (var i= 0; i<numberEmptySlots; ++i)
            {
                dishesGuis.AddItem(new StoredDish());
            }

            var package = LocalPlayer.Instance.Locks.GetNextInventoryDishSlotPackage();
            // A purchasable slot is added only while more slots can still be unlocked and a next
            // package exists.
            if (inventoryMaxSize > numberSlot && package != null)
            {
                dishesGuis.AddItem(new StoredDish(package));
            }

            dishesGuis.AnimateAll();
        }

        private void OnSelectDish(StoredDish dish)
        {
            DishGUI dishGUI;
            if(dishesGuis.Items.TryGetValue(dish,out dishGUI))
            {
                if (selectedGUI != null)
                {
                    // Clicking the slot that is already selected changes nothing.
                    if(selectedGUI == dishGUI)
                    {
                        return;
                    }

                    selectedGUI.Select(false);
                }
                selectedGUI = dishGUI;
            }
            
            // The detail view only shows details for full slots and hides itself for the other
            // states.
            selectedView.Show(dish);
            selectedGUI.Select(true);
        }
    }

}
