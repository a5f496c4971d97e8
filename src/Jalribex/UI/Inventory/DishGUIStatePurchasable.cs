/*
 * Shows a dish slot that can be bought and runs its purchase. Initialize shows the price of the
 * slot's package. A click opens the buy popup for that package. After a successful purchase the
 * inventory window reloads, so the bought slot appears in its new state.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using Pelsara.Jalribex.UI.DishInventory;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using Pelsara.Framework.Core.ServiceLocator;

    using Pelsara.Jalribex.Gameplay.DishInventory;
    using Pelsara.Jalribex.UI.Shop;
    using Pelsara.Jalribex.UI.Generic;
    using Pelsara.Jalribex.General;
    using Pelsara.Localizations;
    using Pelsara.Jalribex.Backend.Daltavik;

    public class DishGUIStatePurchasable : DishGUIState, IPointerClickHandler
    {
        [SerializeField]
        private InventoryWindow dishInventoryWindow = null;

        [SerializeField]
        private PriceGUI priceGUI = null;

        private ServiceReference<PopupWindowService> popupWindowService = new ServiceReference<PopupWindowService>();

        protected override StoredDish.Slot State => StoredDish.Slot.Purchasable;
        
        public override void Initialize(StoredDish targetItem)
        {
            base.Initialize(targetItem);

            // Slots without a package, or prefabs without a price widget, show no price.
            if (priceGUI != null && targetItem.Package != null)
            {
                // The second argument is the quantity, a single slot.
                priceGUI.SetPrice(targetItem.Package.Price, 1);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Buys one package. The confirmation text puts the package's display price into the
            // localized template, and the call is tracked under the inventory-slot location.
            SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                dish.Package,
                1,
                LocalizationKeys.PopUpConfirmationTitle.Localized,
                string.Format(LocalizationKeys.PopUpSlotConfirmationText.Localized, dish.Package.Price.DisplayPrice),
                TrackLocation.BuyInventoryDishSlotPopUp,
                OnSuccesfullPurchaseCallback));
        }

        private void OnSuccesfullPurchaseCallback()
        {
            // Reloading rebuilds the slot list, so the bought slot no longer shows as purchasable.
            dishInventoryWindow.ReloadWindow();
        }
    }
}
