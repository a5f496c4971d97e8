/*
 * Lists the recipes of one cuisine and passes the recipe the player picks to a callback. Show
 * stores the cuisine and callback, fills the list and opens the window. OnWindowShow hides the
 * list and calls Show again with the stored values, so every showing repopulates it.
 * OnWindowLoaded then reveals the list, and IsLoaded reports loaded by whether the list is active.
 * OnWindowHidden clears the entries, and the title is filled with the cuisine's display name.
 */
namespace Pelsara.Jalribex.UI.Tablet
{
    using Gameplay.Cuisines;
    using Gameplay.Products.Recipes;
    using Loading;
    using UIKit.Items.Recipes;
    using Framework.UserInterface;
    using Localizations;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// A table window that let the player, choose which recipe to cook.
    /// </summary>
    public class RecipesSelectionWindow : TabletContentWindow, IOnWindowHidden, IOnWindowShow, IOnWindowLoaded, IOnWindowInitialized
    {
        /// <summary>
        /// The list of recipes with their illustrations
        /// </summary>
        [SerializeField]
        private RecipeGUIs recipeGuis;

        [SerializeField]
        private ScrollRect scrollRect;

        /// <summary>
        /// The cuisine and callback are kept so OnWindowShow and the title can reuse them; Show
        /// must have run before either reads them.
        /// </summary>
        private Cuisine                                 cuisine;
        private Action<Recipe>                          callback;

        protected override WindowID HeaderWindowID { get { return WindowID.TabletHeaderRecipeSelection; } }

        protected override LocalizationKey WindowTitleLocalizationKey { get { return LocalizationKeys.TabletWindowRecipesSelection; } }

        /// <summary>
        /// Show this window
        /// </summary>
        /// <param name="selectedCuisine">The cuisine whose recipes are shown.</param>
        /// <param name="onRecipePreSelected">The callback called when a recipe is pre-selected in this window.</param>
        public void Show(Cuisine selectedCuisine, Action<Recipe> onRecipePreSelected)
        {
            cuisine = selectedCuisine;
            callback = onRecipePreSelected;
            recipeGuis.Populate(selectedCuisine.Recipes, OnSelectCallback);
            Open();
        }

        /// <summary>
        /// Wraps the callback so list entries can be created while no callback is set.
        /// </summary>
        private void OnSelectCallback(Recipe recipe)
        {
            if (callback != null)
                callback(recipe);
        }

        /// <summary>
        /// Clearing on hide means that the next show starts from an empty list.
        /// </summary>
        public void OnWindowHidden()
        {
            recipeGuis.Clear();
        }

        public void OnWindowShow()
        {
            // Hidden so that IsLoaded reads false until OnWindowLoaded runs.
            recipeGuis.gameObject.SetActive(false);
            Show(cuisine, callback);
        }

        public void OnWindowLoaded()
        {            
            recipeGuis.gameObject.SetActive(true);
        }

        public void OnWindowInitialized(Window window)
        {
            // The list is filled with the Italian cuisine's recipes and cleared at once, with no
            // selection callback, so it starts out empty.
            recipeGuis.Populate(Cuisine.Italian.Recipes, null);
            recipeGuis.Clear();
        }

        public bool IsLoaded()
        {
            return recipeGuis.gameObject.activeSelf;
        }

        protected override string GetTitleLocalizeParameter()
        {
            // Uses the cuisine stored by Show as the parameter of the localized title.
            return cuisine.DisplayName;
        }

        public void LockScroll(bool value)
        {
            // Locking disables horizontal scrolling only, and passing false enables it again.
            scrollRect.horizontal = !value;
        }
    }
}
