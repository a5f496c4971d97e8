/*
 * Shows one recipe's details on the tablet, lets the player pick an ingredient bag, and reports
 * the choice through a callback given by the caller. Show stores the recipe, button label and
 * callback, hides the cooking widgets and opens the window. OnGetLoadables then queues the
 * recipe's presentation prefab, and OnWindowLoaded streams that prefab to the snapshot renderer,
 * reveals the bars and calls UpdateState. UpdateState chooses between the buy-utensil panel, a
 * read-only view and the cookable view. Toggling a bag recomputes the bonus text, pressing cook
 * reserves the chosen bag and sends a SelectedRecipe, and OnWindowHide closes the stream.
 */
namespace Pelsara.Jalribex.UI.Tablet.RecipeDetail
{
    using Gameplay.DinnerParty;
    using Gameplay.Products.Recipes;
    using Loading;
    using PlayerData;
    using PlayerData.IngredientBags;
    using UIKit.Items.IngredientBags;
    using Framework.Core.ServiceLocator;
    using Framework.ResourceAssets.Loading;
    using Framework.UserInterface;
    using Localizations;
    using Snapshots;
    using Snapshots.Camera;
    using System;
    using System.Collections.Generic;
    using Generic;
    using Backend.Daltavik.Items;
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// A window that shows the details of a recipe and lets the player choose an ingredient bag and cook it.
    /// </summary>
    public class RecipeDetailsWindow : TabletContentWindow, IRecipeWindow, IOnWindowInitialized, IOnWindowHide, IOnWindowLoaded, IOnWindowGetLoadables
    {
        /// <summary>
        /// The button that starts cooking the recipe.
        /// </summary>
        [SerializeField]
        private Button cookButton;

        /// <summary>
        /// The label of the action button.
        /// </summary>
        [SerializeField]
        private Text actionButtonText;

        /// <summary>
        /// Bonus score percentage text
        /// </summary>
        [SerializeField]
        private Text bonusScorePercentageText;

        /// <summary>
        /// The ingredient bags
        /// </summary>
        [SerializeField]
        private IngredientBagGUIs ingredientBagGuis;

        /// <summary>
        /// Shown in place of the cooking controls when the recipe needs a utensil that is
        /// purchasable and not yet owned.
        /// </summary>
        [SerializeField]
        private BuyableUtensilGUI buyableUtensilGui;

        /// <summary>
        /// Holds the cooking controls; Show hides it, and UpdateState shows it again unless a
        /// utensil must be bought first.
        /// </summary>
        [SerializeField]
        private GameObject cookItemsGameObject;

        [SerializeField]
        private RecipeOptionsBar recipeOptionsBar;
        /// <summary>
        /// Hidden by Show and OnWindowHide and shown by OnWindowLoaded, so it only appears once the
        /// window's content has loaded.
        /// </summary>
        [SerializeField]
        private GameObject leftBarBackground;

        [SerializeField]
        private IngredientBagPackageShopGUI ingredientShopGui;
        /// <summary>
        /// Hidden only in the read-only case, where the action label is empty.
        /// </summary>
        [SerializeField]
        private GameObject expectedScore;

        private Recipe                                      recipe;
        /// <summary>
        /// Set by Show; while it is null, cooking builds no SelectedRecipe and notifies no one.
        /// </summary>
        private Action<SelectedRecipe>                      onRecipeSelectedCallback;
        /// <summary>
        /// Used by OnClickCook for the alert that asks the player to choose a bag.
        /// </summary>
        private ServiceReference<PopupWindowService>        popupWindowService = new ServiceReference<PopupWindowService>();

        public Button CookButton
        {
            get { return cookButton; }
        }

        /// <summary>
        /// The header window id of the window.
        /// </summary>
        protected override WindowID HeaderWindowID
        {
            get { return WindowID.TabletHeaderRecipeDetails; }
        }

        public Recipe Recipe
        {
            get { return recipe; }
        }

        protected override LocalizationKey WindowTitleLocalizationKey
        {
            get { return LocalizationKeys.TabletWindowRecipeDetails; }
        }

        public void OnWindowInitialized(Window window)
        {
            // The handlers are added once here; OnDestroy removes the cook and toggle handlers.
            cookButton.onClick.AddListener(OnClickCook);
            recipeOptionsBar.SetInformationCallback(OnClickRealRecipe);
            recipeOptionsBar.SetLeaderboardCallback(OnClickLeaderboard);
            // Every bag toggle change recomputes the bonus text, and UpdateBonus reads the recipe,
            // so Show must already have set one.
            ingredientBagGuis.OnTogglesChangedEvent += UpdateBonus;
        }

        private void OnDestroy()
        {
            cookButton.onClick.RemoveListener(OnClickCook);
            ingredientBagGuis.OnTogglesChangedEvent -= UpdateBonus;
        }

        private void OnClickRealRecipe()
        {
            AudioController.Play("menu_general_button_select");
            Tablet.ShowRealRecipe(recipe);
        }

        private void OnClickLeaderboard()
        {
            AudioController.Play("menu_general_button_select");
            Leaderboards.RecipeLeaderboardTabletWindow.Show(recipe);
        }

        /// <summary>
        /// Public so callers can cook at a given quality without going through the bag toggles; the
        /// selection is always sent with InProgress status and a null last argument.
        /// </summary>
        public void CookWithQualityType(IngredientQualityType quality)
        {
            if (onRecipeSelectedCallback != null)
            {
                onRecipeSelectedCallback(new SelectedRecipe(recipe, quality, RecipeCompletionStatus.InProgress, null));
            }
        }

        private void OnClickCook()
        {
            // With no bag toggled, the alert is shown and the method returns before anything is
            // reserved or cooked.
            if (ingredientBagGuis.ToggleGroup.AnyTogglesOn() == false)
            {
                popupWindowService.Reference.ShowPopup(
                        LocalizationKeys.AlertPopUp.Localized, 
                        LocalizationKeys.ChooseBagPopUp.Localized,
                        LocalizationKeys.OptionRestoreOK.Localized,
                        string.Empty,
                        () =>
                        {
                            popupWindowService.Reference.Close();
                        },
                        null, false, PopupWindowService.PopUpSize.medium);
                return;
            }

            IngredientBagItem bagItem = ingredientBagGuis.GetActiveIngredientBag();
            // Level1 is the fallback when a toggle is on but no active bag item is returned, and
            // in that case no bag is reserved.
            IngredientQualityType selectedQuality = IngredientQualityType.Level1;
            if (bagItem != null)
            {
                // The bag of the selected quality is reserved in the local player's bags before
                // the callback runs.
                LocalPlayer.Instance.IngredientBags[bagItem.QualityType].Reserve();
                selectedQuality = bagItem.QualityType;
            }
            CookWithQualityType(selectedQuality);
        }

        private void UpdateBonus()
        {
            // The bonus is a fraction that is shown times 100. For example, a bag bonus of 0.25
            // plus a mastery bonus of 0.5 gives 0.75 and displays as "+ 75%".
            float bonus = 0;
            bonusScorePercentageText.gameObject.SetActive(true);

            if (ingredientBagGuis.ToggleGroup.AnyTogglesOn())
            {
                IngredientBagItem bagItem = ingredientBagGuis.GetActiveIngredientBag();
                if (bagItem != null)
                    bonus += bagItem.QualityType.GetBonusPercentage();
            }

            bonus += recipe.MasteryScoreBonus;            

            bonusScorePercentageText.text = string.Format("+ {0}%", bonus * 100f);
            // Killing any running tween and resetting the scale first keeps rapid toggles from
            // stacking punches. The punch grows the text by 20% over 0.5 seconds with 10
            // vibrations and elasticity 1.
            bonusScorePercentageText.transform.DOKill();
            bonusScorePercentageText.transform.localScale = Vector3.one;
            bonusScorePercentageText.transform.DOPunchScale(Vector3.one * 0.2f, 0.5f, 10, 1f);
        }

        public void Show(Recipe targetRecipe, string actionButtonLabel, Action<SelectedRecipe> targetOnRecipeSelectedCallback)
        {
            recipe = targetRecipe;
            actionButtonText.text = actionButtonLabel;
            // An empty label makes the bags non-interactive, and UpdateState reads the same empty
            // label to pick the read-only view.
            ingredientBagGuis.Interactive = !string.IsNullOrEmpty(actionButtonLabel);
            onRecipeSelectedCallback = targetOnRecipeSelectedCallback;

            // The information button appears only for recipes that have a real recipe.
            recipeOptionsBar.ToggleInformationButton(recipe.HasRealRecipe);

            // These widgets stay hidden until OnWindowLoaded and UpdateState decide what to show,
            // so IsLoaded reads false until then.
            cookItemsGameObject.SetActive(false);
            buyableUtensilGui.gameObject.SetActive(false);
            bonusScorePercentageText.gameObject.SetActive(false);
            recipeOptionsBar.gameObject.SetActive(false);
            leftBarBackground.SetActive(false);
            Open();
        }

        public void UpdateState()
        {
            // An unowned utensil takes priority over both other branches, and only when it has a
            // shop item, so it can be bought here. Otherwise the text decides between the
            // read-only and the cookable view.
            if(recipe.DependsOnUtensil != null && recipe.DependsOnUtensil.ShopItem != null && !recipe.DependsOnUtensil.IsOwned)
            {
                cookItemsGameObject.SetActive(false);
                buyableUtensilGui.gameObject.SetActive(true);
                buyableUtensilGui.SetUtensil(recipe.DependsOnUtensil);
                cookButton.gameObject.SetActive(false);
                expectedScore.SetActive(true);
            }
            else if(string.IsNullOrEmpty(actionButtonText.text))
            {
                cookButton.gameObject.SetActive(false);
                cookItemsGameObject.SetActive(true);
                buyableUtensilGui.gameObject.SetActive(false);
                expectedScore.SetActive(false);
            }
            else
            {
                cookButton.gameObject.SetActive(true);
                cookItemsGameObject.SetActive(true);
                buyableUtensilGui.gameObject.SetActive(false);
                expectedScore.SetActive(true);
                UpdateBonus();
            }
        }

        public void OnWindowHide()
        {
	        // The stream is closed only if one is running, which keeps OnWindowLoaded able to
	        // start a fresh stream next time.
	        if (SnapshotSystem.Renderer.IsStreaming)
	        {
		        SnapshotSystem.Renderer.CloseStream();
	        }

            ingredientShopGui.Hide();
            leftBarBackground.SetActive(false);
            cookButton.gameObject.SetActive(false);
        }

        public void OnWindowLoaded()
        {
            // The prefab is listed by OnGetLoadables, so it has been loaded by now. No new stream
            // is started while one is already running.
            if (recipe != null && !SnapshotSystem.Renderer.IsStreaming)
                SnapshotSystem.Renderer.StreamPrefabFullscreen(recipe.PresentationPrefab.Get(), SnapshotCameraLocationID.CuttingAreaRecipeDetails);

            leftBarBackground.SetActive(true);
            recipeOptionsBar.gameObject.SetActive(true);

            UpdateState();
        }

        /// <summary>
        /// The window counts as loaded once OnWindowLoaded has activated the options bar after Show
        /// deactivated it.
        /// </summary>
        public bool IsLoaded()
        {
            return recipeOptionsBar.gameObject.activeSelf;
        }

        
        /// <summary>
        /// Nothing is queued when no recipe has been set yet.
        /// </summary>
        public void OnGetLoadables(IList<ILoadable> loadables)
        {
            if (recipe != null)
                loadables.Add(recipe.PresentationPrefab);
        }
    }
}
