/*
 * Shown for Purchasable slots, it lets the player buy another inventory slot. Initialize shows the
 * package price when both the price view and the package exist. A click opens a confirmation popup
 * showing that price. Confirming buys the package, and the payment callback reuses the same popup
 * for the outcome. On success the popup shows a success message and the inventory window reloads
 * to show the new slot. On failure it shows the error text with a retry label.
 */
#region Using Directives


using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Shop;
using Pelsara.Jalribex.UI.Tablet;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.DishInventory
{
  public class DishGUIStatePurchasable : DishGUIState, IPointerClickHandler
  {
    #region Fields

    [SerializeField]
    private DishInventoryWindow dishInventoryWindow;

    [SerializeField]
    private PriceGUI priceGUI;

    private ServiceReference<PopupWindowService> popupWindowService;

    #endregion

    #region Properties

    protected override StoredDish.Slot State { get { return StoredDish.Slot.Purchasable; } }

    #endregion

    #region Public

    public override void Initialize(StoredDish targetItem)
    {
      base.Initialize(targetItem);
      // Both checks matter: the price view may be left unassigned, and a dish without a package
      // has no price to show.
      if (this.priceGUI != null && targetItem.Package != null)
      {
        this.priceGUI.SetPrice(targetItem.Package.Price);
      }
    }

    #endregion

    #region IPointerClickHandler implementation

    /// <summary>
    /// Called by the EventSystem when this object is clicked.
    /// </summary>
    /// <param name="eventData">Current event.</param>
    public void OnPointerClick(PointerEventData eventData)
    {
      // The popup receives a title, a message with the package's display price inserted, a confirm
      // label, a label shown while waiting, and OnPurchaseConfirmed as the confirm action.
      popupWindowService.Reference.ShowPopup(
        LocalizationKeys.PopUpConfirmationTitle.Localized,
        string.Format(LocalizationKeys.PopUpSeatConfirmationText.Localized, this.dish.Package.Price.DisplayPrice),
        LocalizationKeys.GamePopupConfirmation.Localized,
        LocalizationKeys.LoadingText.Localized,
        this.OnPurchaseConfirmed,
        null);
    }

    private void OnPurchaseConfirmed()
    {
      // The purchase is tagged with this popup's tracking location; its result arrives later in
      // OnPurchaseCallback.
      this.dish.Package.Buy(TrackLocation.BuyInventoryDishSlotPopUp, this.OnPurchaseCallback);
    }

    private void OnPurchaseCallback(PaymentResult result, string error)
    {
      if (result == PaymentResult.Success)
      {
        // On success the first action closes the popup and reloads the inventory; the second
        // action reloads without closing, so the inventory is rebuilt through either path.
        popupWindowService.Reference.UpdateMessage(LocalizationKeys.PopUpPurchaseSuccessful.Localized, LocalizationKeys.OptionRestoreOK.Localized, () =>
          {
            popupWindowService.Reference.Close();
            this.dishInventoryWindow.ReloadWindow();
          }, () => this.dishInventoryWindow.ReloadWindow());
      }
      else
      {
        // On failure the error text from the payment layer replaces the message, and the button is
        // labelled retry.
        popupWindowService.Reference.UpdateMessage(error, LocalizationKeys.ButtonRetry.Localized);
      }
    }

    #endregion
  }
}
