/*
 * Popup shown when a dish needs a place and the inventory is full. It offers to sell the dish for
 * its sell price or to keep it in storage. The storage and close buttons are both handled as a
 * back press, which reopens the inventory window. Selling closes the popup only if the sale
 * succeeds. The singleton is registered during window initialization, and Show depends on the
 * stored window, so Show works only after that has happened.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using UnityEngine;
    using UnityEngine.UI;
    using DG.Tweening;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Jalribex.General;
    using Pelsara.Jalribex.Gameplay.DishInventory;
    using Pelsara.Framework.Core.ServiceLocator;

    [RequireComponent(typeof(Window))]
    public class InventoryFullPopupWindow : SingletonBehaviour<InventoryFullPopupWindow>, IOnWindowInitialized, IOnWindowBackPressed
    {
        [SerializeField]
        private Text sellPrice = default(Text);

        [SerializeField]
        private Button storageButton = default(Button);

        [SerializeField]
        private Button sellButton = default(Button);

        [SerializeField]
        private Button closeButton = default(Button);

        [SerializeField]
        private Transform coinIcon = default(Transform);


        private Window window;
        private InventoryWindow dishInventoryWindow;
        /// <summary>
        /// The dish offered for sale, set by each call to Show.
        /// </summary>
        private StoredDish dish;
        private ServiceReference<DishInventoryService> dishInventoryService = new ServiceReference<DishInventoryService>();

        public void OnWindowInitialized(Window window)
        {
            this.window = window;

            // Kept so that a back press can reopen the inventory.
            dishInventoryWindow = WindowID.Main.Inventory.GetWindow() as InventoryWindow;

            // The close button acts the same as storage, going through the back-press path.
            closeButton.onClick.AddListener(OnStorageClicked);

            storageButton.onClick.AddListener(OnStorageClicked);
            sellButton.onClick.AddListener(OnSellClicked);

            RegisterInstance(this);
        }

        public void Show(StoredDish dish)
        {
            this.dish = dish;

            sellPrice.text = dish.SellPrice.ToString();

            window.Open();
        }

        private void OnStorageClicked()
        {
            // Goes through the window's back-press handling, which ends in OnWindowBackPressed.
            window.DispatchOnBackPressedEvent();
        }

        private void OnSellClicked()
        {
            // The coin icon is passed to the sale as a transform. The popup stays open when
            // SellDish returns false.
            if(dishInventoryService.Reference.SellDish(dish, coinIcon.transform))
            {
                window.Close(false);
            }
        }

        public void OnWindowBackPressed()
        {
            dishInventoryWindow.Open();
        }
    }
}
