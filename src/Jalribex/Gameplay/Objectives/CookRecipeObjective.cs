/*
 * Tracks a countable goal of cooking one particular recipe a set number of times. GenerateContent
 * picks the recipe at random from those currently available. After registration, each
 * recipe-completed event whose controller carries that same recipe adds one through Obtain, which
 * CountableObjective caps at the required amount.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using UnityEngine;
using System.Linq;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class CookRecipeObjective : CountableObjective, IHasRecipeObjective
    {
        [SerializeField]
        private Recipe recipe;
        public Recipe Recipe
        {
            get
            {
                return recipe;
            }
            set
            {
                recipe = value;
            }
        }
        /// <summary>
        /// Shows the chosen recipe's own texture instead of the per-type challenge texture from
        /// Objective.
        /// </summary>
        public override LoadableTexture QuestGUITexture
        {
            get { return recipe.PresentationGUITexture; }
        }
        public override ObjectiveType Type
        {
            get
            {
                return ObjectiveType.CookRecipe;
            }
        }
        protected override void GenerateContent()
        {
            // Only recipes available at generation time are candidates, and the choice stays fixed
            // afterwards unless the Recipe setter replaces it.
            Recipe[] availableRecipes = Recipe.Values.Where(r => r.IsAvailable).ToArray();
            recipe = availableRecipes.Random();
        }
        public override string Description
        {
            get
            {
                return string.Format("Cook {0} {1}", RequiredCount, recipe.DisplayName);
            }
        }
        protected override void RegisterEvents()
        {
            Events.Recipes.OnCompleted += OnRecipeCompleted;
        }
        protected override void UnregisterEvents()
        {
            Events.Recipes.OnCompleted -= OnRecipeCompleted;
        }
        private void OnRecipeCompleted(RecipeController controller)
        {
            // Completions of any other recipe are ignored, so progress counts only this exact
            // target.
            if (controller.Recipe == recipe)
            {
                Obtain();
            }
        }
        public override string ToString()
        {
            return Type + " (" + recipe + ") - " + ProgressAsCounterString;
        }
    }
}
