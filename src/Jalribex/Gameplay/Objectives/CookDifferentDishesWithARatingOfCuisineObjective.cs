/*
 * Counts distinct recipes of one cuisine finished with the ToDieFor score label, which the
 * description calls an A-Rating. The cuisine comes from settings when not already set. Otherwise a
 * random unlocked cuisine with at least one available recipe is picked. Cooking a recipe already
 * in recipesCooked again does not count.
 */
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Sheets;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class CookDifferentDishesWithARatingOfCuisineObjective : CountableObjective
    {
        [SerializeField]
        private Cuisine cuisine;

        [SerializeField]
        private HashSet<Recipe> recipesCooked = new HashSet<Recipe>();

        public override string Description
        {
            get
            {
                return $"Cook {requiredCount} different dishes with A-Rating of cuisine {cuisine.DisplayName} ";
            }
        }

        public override ObjectiveType Type
        {
            get
            {
                return ObjectiveType.CookDifferentDishesWithARatingOfCuisine;
            }
        }

        protected override void ReadSettings(ObjectiveSettings settings)
        {
            base.ReadSettings(settings);
            // Settings only fill the cuisine when none is set, so an existing value wins.
            if (cuisine == null)
            {
                cuisine = settings.Cuisine;
            }
        }

        protected override void GenerateContent()
        {
            // An already chosen cuisine, from settings or an earlier call, is kept.
            if (cuisine != null)
            {
                return;
            }

            var availableCuisines = Cuisine.Values.Where(c => !c.IsLocked && c.Recipes.Any(r => r.IsAvailable)).ToArray();
            cuisine = availableCuisines.Random();
        }

        protected override void RegisterEvents()
        {
            Events.Recipes.OnCompleted += OnRecipeCompleted;
        }

        protected override void UnregisterEvents()
        {
            Events.Recipes.OnCompleted -= OnRecipeCompleted;
        }

        private void OnRecipeCompleted(RecipeController recipeController)
        {
            // Three filters run in order: matching cuisine, ToDieFor label, and not yet credited.
            // Example: the same recipe cooked twice at ToDieFor counts once.
            if (recipeController.Recipe.Cuisine != cuisine)
            {
                return;
            }

            if (recipeController.Score.ScoreLabel != ScoreLabel.ToDieFor)
            {
                return;
            }

            if(recipesCooked.Contains(recipeController.Recipe))
            {
                return;
            }

            recipesCooked.Add(recipeController.Recipe);
            Obtain(1);
        }
    }
}
