/*
 * Lets the player put together a dinner party on the tablet: seat guests, fill dish slots with
 * stored dishes or newly chosen recipes, then start cooking. A DinnerPartySession held by the
 * window records the invited guests and recipes. It survives closing and reopening until it
 * completes, is cancelled through Back, or is handed to the dinner party service on cook. Showing
 * runs in two phases: OnWindowShow rebuilds the lists from the session and hides them, then
 * OnWindowLoaded fades and animates them in. Each guest or dish change re-runs the cuisine
 * like/dislike evaluation that drives the seat and slot visuals.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.UI.RewardAd;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Snapshots.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.UI.UIKit.Items.Dishes;
using Pelsara.Jalribex.UI.UIKit.Items.Guests;
using Pelsara.Jalribex.UI.UIKit.Items.Seats;
using Pelsara.Jalribex.UI.Inventory;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.Shop;
using Pelsara.Jalribex.UI.Tablet;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet
{
    /// <summary>
    /// OnWindowLoaded only reveals and animates what OnWindowShow built and hid, so it relies on
    /// OnWindowShow having run first.
    /// </summary>
    public class GuestInviteWindow : TabletContentWindow, IOnWindowShow, IOnWindowLoaded
    {
        [SerializeField] private Button cookButton = null;
        [SerializeField] private DishSlotGUIs dishSlotGuis = null;
        [SerializeField] private GuestInviteWindowGuestOptionsGUIs guestOptionGuis = null;
        [SerializeField] private SeatGUIs availableSeatGuis = null;
        /// <summary>
        /// Offers two ways to refresh the guest list, watching an ad or paying currency; both
        /// callbacks are wired in Awake.
        /// </summary>
        [SerializeField] private CurrencyOrAdButtonGUISubPrefab refreshButton = null;
        [SerializeField] private RawImage tableView = null;
        [SerializeField] private CanvasGroup tableCanvas = null;
        [SerializeField] private Text dislikesCount = null;
        [SerializeField] private Transform dislikes = null;
        [SerializeField] private ScrollRect guestScroll = null;

        [SerializeField] private Text bonusLabel = null;
        /// <summary>
        /// Parked offscreen at x 1000 in OnWindowShow and slid back to x 0 by ShowBonus.
        /// </summary>
        [SerializeField] private RectTransform bonusScore = null;

        private ServiceReference<DinnerPartyService> dinnerPartyService = new ServiceReference<DinnerPartyService>();
        private ServiceReference<CameraController> cameraService = new ServiceReference<CameraController>();
        private ServiceReference<RecipeService> recipeService = new ServiceReference<RecipeService>();
        private ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();
        private ServiceReference<RewardAdGUIService> rewardAdService = new ServiceReference<RewardAdGUIService>();
        private ServiceReference<DishInventoryService> dishInventoryService = new ServiceReference<DishInventoryService>();

        /// <summary>
        /// Kept between openings; OnWindowShow replaces it only when it is null or complete.
        /// </summary>
        private DinnerPartySession dinnerParty = null;
        /// <summary>
        /// Generated only when OnWindowShow starts a new session; refreshing clears invitations but
        /// does not reassign this list here.
        /// </summary>
        private List<Guest> availableGuests = null;
        private ActionItem refreshGuestsItem = null;
        /// <summary>
        /// Remembers the slot clicked in OnClickDishSlot so the inventory popup callbacks know
        /// which slot's previous recipe to replace.
        /// </summary>
        private DishSlot targetDishSlot = null;
        /// <summary>
        /// Set by a successful purchase and read when the buy popup closes, so the reload happens
        /// after the popup is gone.
        /// </summary>
        private bool shouldReload = false;

        protected override LocalizationKey WindowTitleLocalizationKey => LocalizationKeys.TabletWindowGuestInvite;

        private void Awake()
        {
            cookButton.onClick.AddListener(OnClickCook);

            // Hidden from the start; UpdateCookButton scales it in once a dish and a guest are
            // both set.
            cookButton.gameObject.SetActive(false);

            // Supplies the price shown on the refresh button and the package bought in
            // OnClickRefreshByPay.
            refreshGuestsItem = Item<ActionType, ActionItem>.GetItem(ActionType.RefreshGuests);

            refreshButton.Instance.Initialize(LocalizationKeys.ButtonRefresh,
                refreshGuestsItem.SingleItemPackage.Price,
                OnClickRefreshByAd,
                OnClickRefreshByPay);
        }

        private void OnDestroy()
        {
            cookButton.onClick.RemoveListener(OnClickCook);
        }

        public void OnWindowShow()
        {
            // A half-built party survives closing the window; new guests are generated only
            // alongside a new session.
            if (dinnerParty == null || dinnerParty.IsComplete)
            {
                dinnerParty = new DinnerPartySession();
                availableGuests = dinnerPartyService.Reference.GenerateAvailableGuests();
            }

            // These lists stay hidden until OnWindowLoaded shows and animates them.
            guestOptionGuis.gameObject.SetActive(false);
            availableSeatGuis.gameObject.SetActive(false);
            refreshButton.gameObject.SetActive(false);

            PrepareTable();

            // x 1000 pushes the bonus panel offscreen so ShowBonus can slide it in from the right.
            bonusScore.anchoredPosition = new Vector2(1000, bonusScore.anchoredPosition.y);

            PopulateGuests();
            PopulateDishes();
        }

        public void OnWindowLoaded()
        {
            ShowTable();
            ShowBonus();

            guestOptionGuis.gameObject.SetActive(true);
            guestOptionGuis.AnimateAll();

            availableSeatGuis.gameObject.SetActive(true);
            availableSeatGuis.AnimateAll();

            refreshButton.gameObject.SetActive(true);

            dishSlotGuis.gameObject.SetActive(true);

            // A normalized y of 1 scrolls the guest list back to its top.
            guestScroll.normalizedPosition = new Vector2(0, 1);

            UpdateCookButton();
        }

        private void OnClickRefreshByPay()
        {
            // Buys one unit of the refresh package with an empty title and text; RefreshGuests
            // runs as the purchase callback.
            SingletonBehaviour<BuyPopupWindow>.Instance.BuyPackage(new BuyPopupWindow.PurchaseInfo(
                refreshGuestsItem.SingleItemPackage,
                1,
                string.Empty,
                string.Empty,
                TrackLocation.GuestInviteScreen,
                RefreshGuests));
        }

        private void OnClickRefreshByAd()
        {
            rewardAdService.Reference.ShowRewardAdDialog(
                AdReason.RefreshGuests,
                LocalizationKeys.ButtonRefresh.Localized,
                 LocalizationKeys.TabletGuestInviteWatchVideoPopUp.Localized,
                 LocalizationKeys.ButtonWatch.Localized,
                (success) =>
                {
                    // The guests are refreshed only if the ad dialog reports success.
                    if (success)
                        RefreshGuests();
                });
        }

        private void RefreshGuests()
        {
            // Guest preferences are reset and invitations cleared, then the reload rebuilds seats
            // and options from the emptied session.
            dinnerPartyService.Reference.ResetGuestPreferences();
            dinnerParty.InvitedGuests.Clear();

            ReloadWindow();
        }

        public void RefreshWindowSeats()
        {
            // The table visuals are repopulated first, so the reload works from the updated table.
            TableVisualsController.Instance.Populate(false, false);
            ReloadWindow();
        }

        public override void OnClickBack()
        {
            // Backing out cancels and drops the session, so the next OnWindowShow starts a fresh
            // party with newly generated guests.
            if (dinnerParty != null)
            {
                dinnerParty.CancelDinnerParty();
                dinnerParty = null;
            }

            base.OnClickBack();
        }

        private void PopulateGuests()
        {
            guestOptionGuis.Clear();
            availableSeatGuis.Clear();
            // Seats are cleared and rebuilt before any guest is placed into them.
            availableSeatGuis.Populate();

            guestOptionGuis.PopulateInstantly(availableGuests);

            // Restores invitations from the session: each available guest already invited is
            // seated, marked invited and given a mood from the current recipes. Invited guests
            // missing from availableGuests are not restored.
            for (int i = 0; i < availableGuests.Count; i++)
            {
                Guest guest = availableGuests[i];

                if (!dinnerParty.InvitedGuests.Contains(guest))
                    continue;

                availableSeatGuis.AddGuest(guest);
                guestOptionGuis.Items[guest].ToggleInvited(true);

                EvaluateGuestPreferences(guest);
            }

            UpdateCookButton();
        }

        private void PopulateDishes()
        {
            dishSlotGuis.Clear();
            // Starts from an empty list; the slots are added one at a time below.
            dishSlotGuis.Populate(new List<DishSlot>(), OnClickDishSlot);

            IList<SelectedRecipe> selectedRecipes = dinnerParty.Recipes;
            Recipe[] recipesToRemoveFromList = new Recipe[selectedRecipes.Count];
            int ownedAmount = LocalPlayer.Instance.Locks.DinnerPartyDishSlotOwnedCount;

            // One slot per owned slot count, with session recipes assigned in order. Example: 3
            // owned slots and 2 recipes give slots 0 and 1 a recipe each and leave slot 2 empty.
            for (int i = 0; i < ownedAmount; i++)
            {
                DinnerPartyDishSlotItem slotItem = Item<int, DinnerPartyDishSlotItem>.GetItem(i);
                DishSlot slot = new DishSlot(slotItem);

                // Same as i < Count; with no recipes Count - 1 is -1, so no slot gets a recipe.
                if (i <= selectedRecipes.Count - 1)
                {
                    slot.SetRecipe(selectedRecipes[i]);
                    recipesToRemoveFromList[i] = selectedRecipes[i].Recipe;

                    EvaluateDishPreference(slot);
                }

                dishSlotGuis.AddItem(slot);
            }

            int purchaseableAmount = LocalPlayer.Instance.Locks.DinnerPartyDishSlotPurchasableCount;

            // At most one purchasable slot is shown, using the item just past the owned ones, e.g.
            // index 3 when 3 are owned.
            if (purchaseableAmount > 0)
            {
                DinnerPartyDishSlotItem slotItem = Item<int, DinnerPartyDishSlotItem>.GetItem(ownedAmount);
                DishSlot slot = new DishSlot(slotItem);

                dishSlotGuis.AddItem(slot);
            }

            // Both stay hidden here; OnWindowLoaded shows the dish slots and UpdateCookButton
            // decides on the cook button.
            cookButton.gameObject.SetActive(false);
            dishSlotGuis.gameObject.SetActive(false);
        }

        private void OnClickDishSlot(DishSlot targetDishSlot)
        {
            // An unowned slot opens the purchase popup, and an owned slot with room for a recipe
            // opens the inventory picker. Any other slot state does nothing.
            if (!targetDishSlot.IsOwned)
            {
                PurchaseDishSlot(targetDishSlot);
            }
            else if (targetDishSlot.IsRecipeSlotAvailable)
            {
                // Works on a copy of the stored dishes. Each dish already used by a session recipe
                // is removed once, so the same stored dish cannot fill two slots.
                List<StoredDish> storedDishes = dishInventoryService.Reference.GetStoredDishes().ToList();

                for (int i = 0; i < dinnerParty.Recipes.Count; i++)
                {
                    if (storedDishes.Contains(dinnerParty.Recipes[i].DishStored))
                        storedDishes.Remove(dinnerParty.Recipes[i].DishStored);
                }

                this.targetDishSlot = targetDishSlot;

                // The popup either leads to cooking a new recipe through OnSelectCookDishSlot or
                // hands back a stored dish to OnRecipeSelectedCallbackReload.
                SingletonBehaviour<InventorySelectPopupWindow>.Instance.Show(storedDishes, OnSelectCookDishSlot, OnRecipeSelectedCallbackReload);
            }
        }

        private void OnSelectCookDishSlot()
        {
            // The slot's old recipe leaves the session as soon as the recipe picker opens, so the
            // new choice replaces it instead of adding alongside it.
            if (targetDishSlot.HasRecipe)
            {
                dinnerParty.RemoveRecipe(targetDishSlot.SelectedRecipe);
            }

            Tablet.SelectRecipe(OnRecipeSelectedCallback, LocalizationKeys.ButtonSelect.Localized);
        }

        private void PurchaseDishSlot(DishSlot targetDishSlot)
        {
            // The package comes from the player's lock data for the next slot, not from the
            // clicked slot itself.
            Package nextDishSlotPackage = LocalPlayer.Instance.Locks.GetNextDinnerPartyDishSlotPackage();

            SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                nextDishSlotPackage,
                1,
                LocalizationKeys.PopUpConfirmationTitle.Localized,
                string.Format(LocalizationKeys.PopUpSlotConfirmationText.Localized, nextDishSlotPackage.Price.DisplayPrice),
                TrackLocation.BuyInventoryDishSlotPopUp,
                OnSuccesfullPurchaseCallback,
                closeCallback: OnPurchaseCloseCallback));
        }

        private void OnSuccesfullPurchaseCallback()
        {
            // Only records the purchase; the reload waits for OnPurchaseCloseCallback.
            shouldReload = true;
        }

        private void OnPurchaseCloseCallback()
        {
            if (shouldReload)
            {
                ReloadWindow();
            }
        }

        private void OnRecipeSelectedCallback(SelectedRecipe selectedRecipe)
        {
            AudioController.Play("menu_general_button_select");

            dinnerParty.AddRecipe(selectedRecipe);

            // The recipe is already in the session, so reopening the window rebuilds the slots
            // with it.
            windowService.Reference.Open(this, true);
        }

        private void OnRecipeSelectedCallbackReload(StoredDish storedDish)
        {
            AudioController.Play("menu_general_button_select");

            if (targetDishSlot.HasRecipe)
            {
                dinnerParty.RemoveRecipe(targetDishSlot.SelectedRecipe);
            }

            // A stored dish becomes a completed, Level1-quality SelectedRecipe that keeps a
            // reference to the dish, so OnClickDishSlot can exclude it later.
            dinnerParty.AddRecipe(new SelectedRecipe(storedDish.Recipe, IngredientQualityType.Level1, RecipeCompletionStatus.Completed, storedDish));

            ReloadWindow();
        }

        private void UpdateCookButton()
        {
            // The cook button needs at least one dish and one seated guest. A tween runs only when
            // visibility actually changes, so repeated calls do not replay it.
            if (dishSlotGuis.HasAnyDishSelected && availableSeatGuis.HasAnyGuest)
            {
                if (!cookButton.gameObject.activeInHierarchy)
                    cookButton.transform.DoScaleInTween(0, true, true);
            }
            else
            {
                if (cookButton.gameObject.activeInHierarchy)
                    cookButton.transform.DoScaleOutTween(0, true, true);
            }
        }

        private void OnClickCook()
        {
            // Only dishes are checked here, not guests.
            if (!dishSlotGuis.HasAnyDishSelected)
                return;

            AudioController.Play("menu_click_start_cooking");

            // The camera is sent to the sorting overview before the window closes and the session
            // starts.
            cameraService.Reference.MoveToCameraID(LocationID.CameraIDs.SectionOverviewIDs.Sorting);

            windowService.Reference.Close(this);

            // When StartSession returns true the camera goes on to the ingredient sorting
            // minigame; otherwise the result window opens directly.
            if (dinnerPartyService.Reference.StartSession(dinnerParty))
            {
                cameraService.Reference.MoveToOverViewContainingMinigame(MinigameID.IngredientSorting);
            }
            else
            {
                windowService.Reference.Open(WindowID.Main.DinnerPartyResult, false);
            }

            // The session now belongs to the service, so the next OnWindowShow creates a new one.
            dinnerParty = null;
        }

        public void ClickOnGuestOption(GuestInviteWindowGuestOptionGUI guestOptionGUI)
        {
            Guest guest = guestOptionGUI.Guest;

            if (!availableSeatGuis.IsInvited(guest))
            {
                // Inviting is silently ignored when every seat is taken.
                if (!availableSeatGuis.HasAvailableSeats)
                    return;

                availableSeatGuis.AddGuest(guest);
                dinnerParty.AddGuest(guest);
                guestOptionGUI.ToggleInvited(true);

                AudioController.Play("menu_general_guest_add");

                EvaluateGuestPreferences(guest);
            }
            else
            {
                availableSeatGuis.RemoveGuest(guest);
                guestOptionGUI.ToggleInvited(false);
                dinnerParty.RemoveGuest(guest);

                AudioController.Play("menu_general_guest_remove");
            }

            // Every dish is re-rated on both add and remove, since a dish's rating depends on the
            // whole guest set.
            EvaluateDishPreferences();

            UpdateCookButton();
        }

        public void ClickOnGuestFilledSeat(Seat seat)
        {
            // A seated guest is already invited, so routing through the option toggle removes
            // them. Guests without an option entry are ignored.
            if (guestOptionGuis.Items.TryGetValue(seat.Guest, out GuestInviteWindowGuestOptionGUI guestOptionGUI))
            {
                ClickOnGuestOption(guestOptionGUI);
            }
        }

        public bool IsLoaded()
        {
            // False between OnWindowShow and OnWindowLoaded, because the guest options are hidden
            // in that gap.
            return guestOptionGuis.gameObject.activeSelf;
        }

        public bool AllGuestsInvited()
        {
            // True when every generated guest has been seated.
            return availableGuests.Count == availableSeatGuis.InvitedGuestsCount;
        }

        private void EvaluateGuestPreferences(Guest guest)
        {
            Guest.Happiness happiness = Guest.Happiness.Average;
            Sprite image = null;

            // A dislike outranks a like: the last session recipe whose cuisine the guest dislikes
            // makes them Sad with that cuisine's icon. Example: recipes Italian then Thai, guest
            // likes Italian and dislikes Thai, result Sad with the Thai icon.
            SelectedRecipe lastRecipe = dinnerParty.Recipes.LastOrDefault(r => guest.FoodPreference.Dislikes.Contains(r.Recipe.Cuisine));

            // LastOrDefault yields a default value whose Recipe is null when no recipe matches.
            if (lastRecipe.Recipe != null)
            {
                image = lastRecipe.Recipe.Cuisine.CuisineIcon;
                happiness = Guest.Happiness.Sad;
            }
            else
            {
                lastRecipe = dinnerParty.Recipes.LastOrDefault(r => guest.FoodPreference.Likes.Contains(r.Recipe.Cuisine));

                if (lastRecipe.Recipe != null)
                {
                    image = lastRecipe.Recipe.Cuisine.CuisineIcon;
                    happiness = Guest.Happiness.Happy;
                }
            }

            // Finds the seat holding this guest, sets its mood and refreshes its paired display.
            var pair = availableSeatGuis.Items.FirstOrDefault(x => x.Key.Guest == guest);

            pair.Key.SetGuestHappiness(happiness, image);
            pair.Value.UpdateStatus();
        }

        private int EvaluateDishPreference(DishSlot dishSlot)
        {
            // 1 means neutral, 2 liked by someone, 0 disliked by anyone. Example: three guests,
            // one likes the cuisine and one dislikes it, so the preference is 0 and the method
            // returns 1.
            int dishPreference = 1;
            int totalDislikes = 0;

            foreach (Guest guest in dinnerParty.InvitedGuests)
            {
                if (guest.FoodPreference.Dislikes.Contains(dishSlot.SelectedRecipe.Recipe.Cuisine))
                    totalDislikes++;

                if (guest.FoodPreference.Likes.Contains(dishSlot.SelectedRecipe.Recipe.Cuisine))
                    dishPreference = 2;
            }

            if (totalDislikes > 0)
            {
                // If there is anyone who has a disliking, ignore like, because that takes highest priority.
                dishPreference = 0;
            }

            dishSlot.SetPreference(dishPreference);

            // The display refreshes only when the slot already has a GUI entry.
            if (dishSlotGuis.Items.TryGetValue(dishSlot, out DishSlotGUI gui))
            {
                gui.UpdateDisplay();
            }

            return totalDislikes;
        }

        private void EvaluateDishPreferences()
        {
            int dislikes = 0;

            // Only slots holding a recipe are rated.
            foreach (DishSlot slot in dishSlotGuis.Items.Keys)
            {
                if (slot.HasRecipe)
                {
                    dislikes += EvaluateDishPreference(slot);
                }
            }
        }

        private void PrepareTable()
        {
            // Centre pieces and the light are hidden only while the table snapshot is taken, then
            // restored.
            TableVisualsController.Instance.HideCategory(TableItemCategory.CenterPieces);

            LocationID.DinnerPartyLocationIDs.Light.GameObject.SetActive(false);

            tableView.texture = (Texture)SnapshotSystem.Renderer.ShootGameObject(gameObject, SnapshotCameraLocationID.TableView, SnapshotSize.Large);

            TableVisualsController.Instance.ShowCategory(TableItemCategory.CenterPieces);

            LocationID.DinnerPartyLocationIDs.Light.GameObject.SetActive(true);

            // Starts transparent so ShowTable can fade the snapshot in.
            tableCanvas.alpha = 0;
        }
         
        private void ShowTable()
        {
            // Fades the table snapshot to fully visible over half a second.
            tableCanvas.DOFade(1, 0.5f);
        }
        
        private void ShowDislikes(int dislikesAmount)
        {
            // The badge shows only for a positive count; zero hides it.
            if (dislikesAmount > 0)
            {
                dislikesCount.text = dislikesAmount.ToString();
                dislikes.gameObject.SetActive(true);
            }
            else
            {
                dislikes.gameObject.SetActive(false);
            }
        }

        private void ShowBonus()
        {
            // The percent comes from the active table items. A bonus of 15 shows as "+15%"
            // followed by the localized party bonus text.
            int bonus = TableVisualsController.Instance.GetActiveItemsBonus();

            bonusLabel.text = $"+{bonus}% {LocalizationKeys.TabletPartyBonus.Localized}";
            // Slides the panel from x 1000 to 0 over 0.3 seconds, easing out.
            bonusScore.DOAnchorPosX(0f, 0.3f).SetEase(Ease.OutQuart);
        }
    }
}
