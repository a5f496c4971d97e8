/*
 * Shows the seat that can be bought next, with its price. A click opens the buy popup for that
 * package. If the purchase succeeds, closing the popup makes the invite window rebuild its seats.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Shop;
using Pelsara.Jalribex.UI.Tablet;
using UnityEngine;
using UnityEngine.EventSystems;
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.General;
using Pelsara.Framework.UserInterface.Windows;

namespace Pelsara.Jalribex.UI.UIKit.Items.Seats {
  public class SeatStatePurchasableGUI : SeatStateGUI, IPointerClickHandler {
    private ServiceReference<PopupWindowService> popupWindowService;

    [SerializeField]
    private GuestInviteWindow guestInviteWindow;
    [SerializeField]
    private Shop.PriceGUI priceGUI;

    private bool shouldReload;
    /// <summary>
    /// Set in Activate, so a click only has a package once the state has been activated.
    /// </summary>
    private Package package;

    protected ServiceReference<IWindowService> windowService;

    protected override void Activate() {
      base.Activate();

      this.package = LocalPlayer.Instance.Locks.GetNextTableSeatPackage();
      // The quantity is always 1 because one seat is sold at a time.
      this.priceGUI.SetPrice(this.package.Price, 1);
    }

    public void OnPointerClick(PointerEventData eventData) {
      BuyPopupWindow.Instance.Show(new BuyPopupWindow.PurchaseInfo(
        this.package,
        1,
        LocalizationKeys.PopUpConfirmationTitle.Localized,
        string.Format(LocalizationKeys.PopUpSeatConfirmationText.Localized, this.package.Price.DisplayPrice),
        TrackLocation.BuyInventoryDishSlotPopUp,
        OnSuccesfullPurchaseCallback,
        null,
        OnPurchaseCloseCallback
      ));
    }

    private void OnSuccesfullPurchaseCallback() {
      // Only a flag is set here, so the seat list is rebuilt when the popup closes rather than
      // while it is still open.
      this.shouldReload = true;
    }

    private void OnPurchaseCloseCallback() {

      // A popup closed without a successful purchase leaves the seats unchanged.
      if (this.shouldReload) {
        this.guestInviteWindow.RefreshWindowSeats();
      }
    }
  }
}
