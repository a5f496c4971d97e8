/*
 * Counts recipe steps in which the player earned at least three stars in a minigame. Each
 * qualifying step-completed event adds one through Obtain. GenerateContent has nothing to choose,
 * since the target comes only from the settings amount.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class Earn3StarsInMinigameObjective : CountableObjective
    {
        public override ObjectiveType Type
        {
            get
            {
                return ObjectiveType.Earn3StarsInMinigame;
            }
        }
        protected override void GenerateContent()
        {
        }
        public override string Description
        {
            get
            {
                return string.Format("Earn 3 stars in {0} minigames", RequiredCount);
            }
        }
        protected override void RegisterEvents()
        {
            Events.Recipes.OnStepCompleted += OnRecipeStepCompleted;
        }
        protected override void UnregisterEvents()
        {
            Events.Recipes.OnStepCompleted -= OnRecipeStepCompleted;
        }
        private void OnRecipeStepCompleted(RecipeController controller, RecipeStep step)
        {
            // Steps without a minigame result are skipped by the null check before the star count
            // is read.
            if (step.MinigameResult != null && step.MinigameResult.StarCount >= 3)
            {
                Obtain();
            }
        }
    }
}
