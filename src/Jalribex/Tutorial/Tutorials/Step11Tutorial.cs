/*
 * Guides the player through setting up a first dinner party on the tablet, in a fixed order. The
 * player opens the tablet home, collects blog currency, invites guests, picks the Italian cuisine
 * and the Porchetta recipe, chooses an ingredient bag, cooks, sees the bonus and continues to
 * navigation. PlayEnumerator is one coroutine: each step highlights and points at a UI element,
 * plays a dialog, then polls or waits until the matching window is shown and loaded. Two flags
 * carry player actions into the coroutine. collected is set by the blog currency event and
 * bestFoodBagSelected by the ingredient bag toggles; both handlers are subscribed in RegisterHooks
 * before the coroutine runs. Close buttons and scrolling on each guided window are switched off
 * while that window is being guided and switched back on at later steps.
 */
namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    using Dialog;
    using General;
    using Gameplay.Kitchen;
    using DG.Tweening;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Jalribex.Backend.Facebook;
    using Pelsara.Jalribex.Gameplay.Cuisines;
    using Pelsara.Jalribex.Gameplay.DinnerParty;
    using Pelsara.Jalribex.UI.Tablet;
    using Pelsara.Jalribex.UI.Tablet.Home.Content;
    using Pelsara.Jalribex.UI.Tablet.RecipeDetail;
    using Pelsara.Jalribex.UI.UIKit.Items.Cuisines;
    using Pelsara.Jalribex.UI.UIKit.Items.Dishes;
    using Pelsara.Jalribex.UI.UIKit.Items.Guests;
    using Pelsara.Jalribex.UI.UIKit.Items.IngredientBags;
    using Pelsara.Jalribex.UI.UIKit.Items.Recipes;
    using Pelsara.Jalribex.UI.Windows;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Pelsara.Jalribex.Tutorial.Highlight;
    using UnityEngine;
    using UnityEngine.Serialization;
    using UnityEngine.UI;
    using Pelsara.Framework.Core.ServiceLocator;

    /// <summary>
    /// The dinner party preparation phase tutorial.
    /// </summary>
    [Serializable]
    public class Step11Tutorial : Tutorial
    {
        #region Fields 

        /// <summary>
        /// FormerlySerializedAs lets a value saved under the name step9Tutorial load here;
        /// completion of this Step10Tutorial is what starts this tutorial.
        /// </summary>
        [SerializeField, FormerlySerializedAs("step9Tutorial")]
        private Step10Tutorial step10Tutorial;
        [SerializeField]
        private SaraDialog saraDialog1;
        [SerializeField]
        private SaraDialog saraDialog2;
        [SerializeField]
        private SaraDialog recipesScreenDialog1;
        [SerializeField]
        private SaraDialog blogScreenDialog1;
        [SerializeField]
        private SaraDialog blogScreenDialog2;
        [SerializeField]
        private SaraDialog partyScreenDialog1;
        [SerializeField]
        private SaraDialog partyScreenDialog2;
        [SerializeField]
        private SaraDialog partyScreenDialog3;
        [SerializeField]
        private SaraDialog partyScreenDialog4;
        [SerializeField]
        private SaraDialog partyScreenDialog5;
        [SerializeField]
        private SaraDialog partyScreenDialog6;
        [SerializeField]
        private SaraDialog saraDialogFoodBag;
        /// <summary>
        /// Scene references that the coroutine highlights and points at in turn.
        /// </summary>
        [SerializeField]
        private TabletBlockRecipe tabletBlockRecipe;
        [SerializeField]
        private TabletBlockBlogReadyToCollect tabletCollectBlog;
        [SerializeField]
        private TabletBlockBlog tabletBlockBlog;
        [SerializeField]
        private TabletBlockDinnerParty tabletBlockDinnerParty;
        [SerializeField]
        private CuisineGUIs cuisineGUIs;
        [SerializeField]
        private RecipeGUIs recipeGUIs;
        [SerializeField]
        private Button returnButton;
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private Button returnButtonDish;
        [SerializeField]
        private Button continueButton;
        [SerializeField]
        private GuestInviteWindowGuestOptionsGUIs guestsTransform;
        [SerializeField]
        private DishSlotGUIs dishParentTransform;
        [SerializeField]
        private RectTransform bonusTransform;
        [SerializeField]
        private IngredientBagGUIs ingredientBagGUIs;

        /// <summary>
        /// Set by any toggle change from ingredientBagGUIs; the handler does not check which bag
        /// changed.
        /// </summary>
        private bool bestFoodBagSelected = false;
        private ServiceReference<IWindowService> windowService;

        /// <summary>
        /// Set by the blog collect event. It is subscribed in RegisterHooks, so a collection that
        /// happens before the coroutine reaches its wait already counts.
        /// </summary>
        private bool collected;

        #endregion

        #region Properties 

        public override TutorialID ID
        {
            get { return TutorialID.Step11; }
        }

        #endregion

        #region Methods 

        /// <summary>
        /// Three subscriptions: start after Step10 completes, record blog collection, and record
        /// ingredient bag toggle changes.
        /// </summary>
        protected override void RegisterHooks()
        {
            step10Tutorial.OnComplete += this.Play;

            Events.Blog.OnCollectCurrency += BlogCollected;
            this.ingredientBagGUIs.OnTogglesChangedEvent += this.OnIngredientSelected;
        }

        #endregion

        #region IEnumerable methods 

        protected override IEnumerator PlayEnumerator()
        {
            yield return this.saraDialog1.PlayDialogEnumerator(base.OnShowText);

            yield return this.saraDialog2.PlayDialogEnumerator(base.OnShowText);
            
            // The tablet button, normally blocked in the tutorial, is allowed so the player can
            // open the home window.
            HighlightSystem.Instance.Highlight(EquipmentID.Tablet.Transform);
            HighlightSystem.Instance.PointAt(EquipmentID.Tablet.Transform, PointDirection.Down, PointRectAnchor.Outside, 20);
            
            SingletonBehaviour<UI.Tablet.TabletEnvironmentButton>.Instance.SetAllowClickInTutorial(true);

            var homeWindow = this.windowService.Reference.GetWindow<UI.Tablet.Home.HomeTabletWindow>();
            // Close buttons are removed so the player cannot leave the home window during the blog
            // steps; they come back before the dinner party block is highlighted.
            homeWindow.HeaderWindow.SetCloseButtons(false);

            // Once the home window's WaitForShow finishes, the tablet button is blocked again so
            // it cannot be clicked a second time.
            yield return homeWindow.WaitForShow();
            this.tutorialEventTracker.Track();

            // disable tablet button 
            SingletonBehaviour<UI.Tablet.TabletEnvironmentButton>.Instance.SetAllowClickInTutorial(false);

            HighlightSystem.Instance.Hide();
            HighlightSystem.Instance.HidePointerImages();

            yield return homeWindow.WaitForShown();
            HighlightSystem.Instance.Highlight(homeWindow.transform as RectTransform, 0);

            // Polled once per frame until the window reports that its content is loaded.
            while (!homeWindow.IsLoaded())
            {
                yield return null;
            }

            // DOComplete jumps any running DOTween tweens on the block to their end, so the
            // highlight lands on the final position. Yielding the returned count only waits one
            // frame.
            yield return tabletBlockRecipe.transform.DOComplete();
            
            HighlightSystem.Instance.Highlight(this.tabletBlockRecipe.transform as RectTransform, 15);
            HighlightSystem.Instance.PointAt(this.tabletBlockRecipe.transform as RectTransform, PointDirection.Down, PointRectAnchor.Outside, 20);
            
            yield return recipesScreenDialog1.PlayDialogEnumerator(base.OnShowText);
            
            yield return tabletBlockBlog.transform.DOComplete();
            HighlightSystem.Instance.Highlight(this.tabletBlockBlog.transform as RectTransform, 25);
            HighlightSystem.Instance.PointAt(this.tabletBlockBlog.transform as RectTransform, PointDirection.Down, PointRectAnchor.Outside, 20);
            
            yield return blogScreenDialog1.PlayDialogEnumerator(base.OnShowText);

            // Unlike the other blocks, there is no yield here, so no frame passes between
            // completing the tweens and highlighting.
            this.tabletCollectBlog.transform.DOComplete();
            HighlightSystem.Instance.Highlight(this.tabletCollectBlog.transform as RectTransform, 15);
            HighlightSystem.Instance.PointAt(this.tabletCollectBlog.transform as RectTransform, PointDirection.Down, PointRectAnchor.Outside, 20);

            yield return blogScreenDialog2.PlayDialogEnumerator(base.OnShowText);

            // Waits for BlogCollected. The 1.5-second pause that follows runs before the highlight
            // is removed.
            while (!this.collected)
            {
                yield return null;
            }

            yield return new WaitForSeconds(1.5f);

            yield return HighlightSystem.Instance.HideEnumerator();
            HighlightSystem.Instance.HidePointerImages();

            yield return partyScreenDialog1.PlayDialogEnumerator(base.OnShowText);
            HighlightSystem.Instance.Highlight(this.tabletBlockDinnerParty.transform as RectTransform, 15);
            HighlightSystem.Instance.PointAt(this.tabletBlockDinnerParty.transform as RectTransform, PointDirection.Left, PointRectAnchor.Outside, 20);

            // Home close buttons come back now that the player is being sent on to the guest
            // invite window.
            homeWindow.HeaderWindow.SetCloseButtons(true);

            var inviteWindow = this.windowService.Reference.GetWindow<GuestInviteWindow>();
            inviteWindow.HeaderWindow.SetCloseButtons(false);
            yield return inviteWindow.WaitForShown();

            HighlightSystem.Instance.Hide();
            HighlightSystem.Instance.HidePointerImages();

            while (!inviteWindow.IsLoaded())
            {
                yield return null;
            }

            yield return partyScreenDialog2.PlayDialogEnumerator(base.OnShowText);

            HighlightSystem.Instance.Highlight(this.guestsTransform.transform as RectTransform, 0);
            HighlightSystem.Instance.PointAt(this.guestsTransform.transform as RectTransform, PointDirection.Left, PointRectAnchor.Outside, 20);

            // Polled each frame until the invite window reports that all guests are invited; only
            // then is the dish slot highlighted.
            while (!inviteWindow.AllGuestsInvited())
            {
                yield return null;
            }

            // Targets the last child of the dish slot parent.
            HighlightSystem.Instance.Highlight(this.dishParentTransform.transform.GetChildren().Last() as RectTransform, 0);
            HighlightSystem.Instance.PointAt(this.dishParentTransform.transform.GetChildren().Last() as RectTransform, PointDirection.Left, PointRectAnchor.Outside, 20);
            
            yield return partyScreenDialog3.PlayDialogEnumerator(base.OnShowText);

            var cuisineSelect = WindowID.Main.CuisineSelection.GetWindow() as CuisinesSelectionWindow;
            cuisineSelect.HeaderWindow.SetCloseButtons(false);

            yield return cuisineSelect.WaitForShown();
            
            HighlightSystem.Instance.Hide();
            HighlightSystem.Instance.HidePointerImages();
            // Scrolling stays locked while the cuisine button is highlighted and until the food
            // bag has been chosen.
            cuisineSelect.LockScroll(true);
            while (!cuisineSelect.IsLoaded())
            {
                yield return null;
            }

            var italianCuisineButton = this.cuisineGUIs.GetCuisineGUIOfType(Cuisine.Italian);
            yield return italianCuisineButton.transform.DOComplete();
            HighlightSystem.Instance.Highlight(italianCuisineButton.transform as RectTransform, 15);
            HighlightSystem.Instance.PointAt(italianCuisineButton.transform as RectTransform, PointDirection.Left, PointRectAnchor.Outside, 20);

            // Once the player has moved on to recipe selection, close buttons return on the
            // cuisine and invite windows; recipe and details windows keep theirs off for now.
            cuisineSelect.HeaderWindow.SetCloseButtons(true);
            inviteWindow.HeaderWindow.SetCloseButtons(true);

            var recipeSelect = WindowID.Main.RecipeSelection.GetWindow() as RecipesSelectionWindow;
            recipeSelect.HeaderWindow.SetCloseButtons(false);

            yield return recipeSelect.WaitForShown();

            HighlightSystem.Instance.Hide();
            HighlightSystem.Instance.HidePointerImages();
            recipeSelect.LockScroll(true);
            while (!recipeSelect.IsLoaded())
            {
                yield return null;
            }

            var porchettaRecipeButton = this.recipeGUIs.GetRecipeGUIOfType(Gameplay.Products.Recipes.Recipe.Porchetta);
            yield return porchettaRecipeButton.transform.DOComplete();
            HighlightSystem.Instance.Highlight(porchettaRecipeButton.transform as RectTransform, 0);
            HighlightSystem.Instance.PointAt(porchettaRecipeButton.transform as RectTransform, PointDirection.Left, PointRectAnchor.Outside, 20);

            var recipeDetailsWindow = WindowID.Main.RecipeDetails.GetWindow() as RecipeDetailsWindow;
            recipeDetailsWindow.HeaderWindow.SetCloseButtons(false);
            yield return recipeDetailsWindow.WaitForShown();

            yield return HighlightSystem.Instance.HideEnumerator();
            
            // A transparent highlight is shown while the details window loads and during the
            // 1.5-second wait; it is switched off before the food bag is highlighted.
            HighlightSystem.Instance.TransparentHighlight(true);
            HighlightSystem.Instance.HidePointerImages();

            while (!recipeDetailsWindow.IsLoaded())
            {
                yield return null;
            }

            yield return new WaitForSeconds(1.5f);
            
            // Picks the last active entry in the ingredient bag items and snaps its tweens so its
            // toggle button is highlighted at rest.
            var foodbag = this.ingredientBagGUIs.Items.Values.Where(x => x.gameObject.activeSelf == true).LastOrDefault();
            foodbag.transform.DOComplete();
            
            HighlightSystem.Instance.TransparentHighlight(false);
            HighlightSystem.Instance.Highlight(foodbag.ToggleButton.transform as RectTransform, 15);
            HighlightSystem.Instance.PointAt(foodbag.ToggleButton.transform as RectTransform, PointDirection.Left, PointRectAnchor.Outside, 20);

            yield return this.saraDialogFoodBag.PlayDialogEnumerator(base.OnShowText);

            // Cleared after the food bag dialog, so only a toggle change made after this point
            // ends the wait below.
            this.bestFoodBagSelected = false;

            while (!this.bestFoodBagSelected)
            {
                yield return null;
            }

            this.tutorialEventTracker.Track();

            // The cook button is highlighted; the next wait ends when the guest invite window is
            // shown again after cooking.
            HighlightSystem.Instance.Highlight(recipeDetailsWindow.CookButton.transform as RectTransform, 0f);
            HighlightSystem.Instance.PointAt(recipeDetailsWindow.CookButton.transform as RectTransform, PointDirection.Down, PointRectAnchor.Outside, 20);

            // Scroll locks on both selection windows and the recipe close buttons are released
            // once the bag choice is made.
            cuisineSelect.LockScroll(false);
            recipeSelect.LockScroll(false);
            recipeSelect.HeaderWindow.SetCloseButtons(true);

            yield return WindowID.Main.GuestInvite.GetWindow().WaitForShown();

            yield return HighlightSystem.Instance.HideEnumerator();
            
            HighlightSystem.Instance.HidePointerImages();
            recipeDetailsWindow.HeaderWindow.SetCloseButtons(true);

            yield return this.partyScreenDialog4.PlayDialogEnumerator(base.OnShowText);

            // The bonus area is pointed at from the right during partyScreenDialog5 and hidden
            // again before partyScreenDialog6.
            HighlightSystem.Instance.Highlight(bonusTransform, 0f);
            HighlightSystem.Instance.PointAt(bonusTransform, PointDirection.Right, PointRectAnchor.Outside, 20);

            yield return this.partyScreenDialog5.PlayDialogEnumerator(base.OnShowText);

            yield return HighlightSystem.Instance.HideEnumerator();
            HighlightSystem.Instance.HidePointerImages();

            yield return this.partyScreenDialog6.PlayDialogEnumerator(base.OnShowText);
            HighlightSystem.Instance.Highlight(this.continueButton.transform as RectTransform, 0);
            HighlightSystem.Instance.PointAt(this.continueButton.transform as RectTransform, PointDirection.Right, PointRectAnchor.Outside, 20);

            // After the continue button is highlighted, the coroutine waits for the navigation
            // window to show, then opens it through WindowID and waits for it to show again.
            yield return NavigationWindow.Instance.WaitForShown();

            HighlightSystem.Instance.Hide();
            HighlightSystem.Instance.HidePointerImages();

            WindowID.Main.Navigation.GetWindow().Open();
            yield return WindowID.Main.Navigation.GetWindow().WaitForShown();

            // Floating phone notifications are enabled and the camera is freed as the last steps
            // of this tutorial.
            Pelsara.Jalribex.UI.Phone.PhoneGUI.Instance.ShowFloatingNotifications(true);
            NavigationWindow.Instance.FreeCamera();
            yield break;
        }

        /// <summary>
        /// The collected amount is ignored; only the fact that a collection happened matters.
        /// </summary>
        private void BlogCollected(int count)
        {
            this.collected = true;
        }

        private void OnIngredientSelected()
        {
            this.bestFoodBagSelected = true;
        }
        #endregion
    }
}
