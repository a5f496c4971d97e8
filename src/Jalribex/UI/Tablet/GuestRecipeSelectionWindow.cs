/*
 * Runs the tablet window for choosing the dishes of a dinner party session. The static Show finds
 * the window, stores the session and opens it. Each show rebuilds the dish slots and the guest
 * list from that session. Both lists and the cook button are hidden until OnWindowLoaded switches
 * them back on. Clicking an owned slot removes its current recipe and opens the recipe picker, and
 * the chosen recipe is added to the session before the window reopens. Clicking an unowned slot
 * starts a confirmed purchase. Cook closes the window, starts the session and moves the camera.
 */
#region Using Directives

using System.Collections.Generic;

using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.UI.UIKit.Items.Dishes;
using Pelsara.Jalribex.UI.UIKit.Items.Guests;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.Tablet
{
  public class GuestRecipeSelectionWindow : TabletContentWindow, IOnWindowShow, IOnWindowLoaded
  {
    #region Fields

    [SerializeField]
    private Button cookButton;

    [SerializeField]
    private DishSlotGUIs dishSlotGuis;

    [SerializeField]
    private DishSelectionGuestOptionsGUIs guestOptionGuis;

    private ServiceReference<DinnerPartyService> dinnerPartyService;

    private ServiceReference<RecipeService> recipeService;

    private ServiceReference<CameraController> cameraService;

    private ServiceReference<PopupWindowService> popupWindowService;

    /// <summary>
    /// The session being edited, set by Open and cleared after cooking; Populate and the slot
    /// handlers all read it.
    /// </summary>
    private DinnerPartySession dinnerParty;

    #endregion

    #region Prperties

    /// <summary>
    /// The title of the window.
    /// </summary>
    protected override LocalizationKey WindowTitleLocalizationKey { get { return LocalizationKeys.TabletWindowGuestRecipeSelection; } }

    #endregion

    #region Unity Callbacks

    private void Awake()
    {
      this.cookButton.onClick.AddListener(this.OnClickCook);
      // The button starts hidden; UpdateCookButton scales it in once a dish is selected.
      this.cookButton.gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
      this.cookButton.onClick.RemoveListener(this.OnClickCook);
    }

    private void OnClickCook()
    {
      // A click with no dish selected is ignored, even if the button is still visible.
      if (!this.dishSlotGuis.HasAnyDishSelected)
      {
        return;
      }

      AudioController.Play("menu_click_start_cooking");

      // The window closes before the session starts, then the camera moves to the overview that
      // contains the ingredient sorting minigame.
      this.windowService.Reference.Close(this, false);

      this.dinnerPartyService.Reference.StartSession(this.dinnerParty);
      this.cameraService.Reference.MoveToOverViewContainingMinigame(MinigameID.IngredientSorting);

      // Populate reads this field, so after cooking the window must be reopened with a session,
      // through Show or Open.
      this.dinnerParty = null;
    }

    #endregion

    #region IOnWindowShow implementation

    public void OnWindowShow()
    {
      this.Populate();
    }

    #endregion

    private void Populate()
    {
      this.dishSlotGuis.Clear();
      // An empty Populate resets the slot list and registers the click handler; slots are then
      // added one by one.
      this.dishSlotGuis.Populate(new List<DishSlot>(), this.OnClickDishSlot);

      var selectedRecipes = this.dinnerParty.Recipes;
      // This array is used only to check whether any recipe was selected.
      var selectedRecipesArray = new Recipe[selectedRecipes.Count];
      // Slots and recipes are matched by index. With 2 recipes, slots 0 and 1 (i <= 1) get recipes
      // 0 and 1, and later slots stay empty.
      for (int i = 0; i < DinnerPartyDishSlotItem.TotalCount; i++)
      {
        var dinnetPartyDishSlotItem = DinnerPartyDishSlotItem.GetItem(i);
        var dishSlot = new DishSlot(dinnetPartyDishSlotItem);

        // Slots that are neither owned nor purchasable are left out, but the index still advances,
        // so a recipe at that index is not shown.
        if (!dishSlot.IsOwned && !dishSlot.IsPurchasable)
        {
          continue;
        }

        if (i <= selectedRecipes.Count - 1)
        {
          dishSlot.SetRecipe(selectedRecipes[i]);
          selectedRecipesArray[i] = selectedRecipes[i].Recipe;
        }

        this.dishSlotGuis.AddItem(dishSlot);
      }

      // Build guest option GUIs
      this.guestOptionGuis.Clear();

      this.guestOptionGuis.Populate(this.dinnerParty.InvitedGuests);
      // Hidden until OnWindowLoaded.
      this.guestOptionGuis.gameObject.SetActive(false);

      // Show cook button?
      this.cookButton.gameObject.SetActive(false);

      // Show dish slot GUIs?
      this.dishSlotGuis.gameObject.SetActive(false);

      // Guests are marked only when at least one recipe is selected. Each guest tile shows whether
      // that guest's food preference is satisfied by the session's recipes.
      if (selectedRecipesArray.Length > 0)
      {
        foreach (var pair in this.guestOptionGuis.Items)
        {
          pair.Value.ToggleDishWishFulfilled(pair.Key.FoodPreference.IsSatisfiedBy(this.dinnerParty.Recipes));
        }
      }
    }

    private void UpdateCookButton()
    {
      if (this.dishSlotGuis.HasAnyDishSelected)
      {
        // The activeInHierarchy checks stop the tween from replaying when the button is already in
        // the right state.
        if (!this.cookButton.gameObject.activeInHierarchy)
        {
          UiKitConfiguration.DoScaleInTween(this.cookButton.transform, 0, true);
        }
      }
      else
      {
        if (this.cookButton.gameObject.activeInHierarchy)
        {
          UiKitConfiguration.DoScaleOutTween(this.cookButton.transform, 0, true);
        }
      }
    }

    private void OnClickDishSlot(DishSlot targetDishSlot)
    {
      if (!targetDishSlot.IsOwned)
      {
        // Unowned slots go to the purchase flow, even when they are not the next slot to buy; the
        // package bought is always the next one.
        this.PurchaseDishSlot(targetDishSlot);
      }
      else if (targetDishSlot.IsRecipeSlotAvailable)
      {
        if (targetDishSlot.HasRecipe)
        {
          // The existing recipe is removed first, so the pick made in the recipe picker replaces
          // it instead of adding another.
          this.dinnerParty.RemoveRecipe(targetDishSlot.SelectedRecipe);
        }

        Tablet.SelectRecipe(this.OnRecipeSelectedCallback, LocalizationKeys.ButtonSelect.Localized);
      }
    }

    private void PurchaseDishSlot(DishSlot targetDishSlot)
    {
      var package = LocalPlayer.Instance.Locks.GetNextDinnerPartyDishSlotPackage();
      // When the player cannot pay, the click does nothing and no popup is shown.
      if (LocalPlayer.Instance.CanPayPrice(package.Price))
      {
        this.popupWindowService.Reference.ShowPopup(
          LocalizationKeys.PopUpConfirmationTitle.Localized,
          string.Format(LocalizationKeys.PopUpSlotConfirmationText.Localized, package.Price.DisplayPrice),
          LocalizationKeys.GamePopupConfirmation.Localized,
          LocalizationKeys.LoadingText.Localized,
          this.OnPurchaseConfirmed,
          null);
      }
    }

    private void OnPurchaseConfirmed()
    {
      // The package is looked up again at confirmation time rather than carried over from the
      // click.
      var package = LocalPlayer.Instance.Locks.GetNextDinnerPartyDishSlotPackage();

      package.Buy(TrackLocation.BuyDishSlotPopUp, this.OnPurchaseCallback);
    }

    private void OnPurchaseCallback(PaymentResult result, string error)
    {
      if (result == PaymentResult.Success)
      {
        // After success, OK closes the popup and reloads the window so that the new slot is shown
        // as owned.
        this.popupWindowService.Reference.UpdateMessage(LocalizationKeys.PopUpPurchaseSuccessful.Localized, LocalizationKeys.OptionRestoreOK.Localized, () =>
          {
            this.popupWindowService.Reference.Close();
            this.ReloadWindow();
          }, null);
      }
      else
      {
        // On failure the popup shows the error text from the payment layer with a retry label.
        this.popupWindowService.Reference.UpdateMessage(error, LocalizationKeys.ButtonRetry.Localized);
      }
    }

    private void OnRecipeSelectedCallback(SelectedRecipe selectedRecipe)
    {
      AudioController.Play("menu_general_button_select");

      this.dinnerParty.AddRecipe(selectedRecipe);
      // The window is opened again, and when OnWindowShow runs it rebuilds the slots from the
      // session, now including the added recipe.
      this.windowService.Reference.Open(this, true);
    }

    public static void Show(DinnerPartySession dinnerParty)
    {
      var windowService = new ServiceReference<IWindowService>();

      // The window instance comes from the window service, so this works without a reference to
      // the window.
      var window = windowService.Reference.GetWindow<GuestRecipeSelectionWindow>();
      window.Open(dinnerParty);
    }

    private void Open(DinnerPartySession targetDinnerPartySession)
    {
      // The session must be stored before Open, because showing the window runs Populate, which
      // reads it.
      this.dinnerParty = targetDinnerPartySession;

      this.Open();
    }

    #region IOnWindowLoaded

    public void OnWindowLoaded()
    {
      this.guestOptionGuis.gameObject.SetActive(true);
      this.dishSlotGuis.gameObject.SetActive(true);

      // The cook button state is refreshed after the slot list is active again, scaling in when a
      // dish is already selected.
      this.UpdateCookButton();
    }

    #endregion
  }
}
