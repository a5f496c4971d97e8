using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.PlayerData.IngredientBags;

namespace Pelsara.Jalribex.GameState
{
    /// <summary>
    /// Saved form of one running recipe: its recipe, per-step data, score, slot and ingredient
    /// quality.
    /// </summary>
    public class RecipeControllerData
    {
        public string id;

        public Recipe recipe;

        public List<RecipeStepData> recipeSteps;

        public RecipeScore score;

        public int slotID;

        public IngredientQualityType ingredientQuality;
    }

    /// <summary>
    /// Saved form of one recipe step: its minigame, state and result, progress timer, step number,
    /// completion order and ad flag.
    /// </summary>
    public class RecipeStepData
    {
        public MinigameID minigameID;

        public RecipeStepState state;

        public MinigameResult minigameResult;

        public PersistentTimer progressTimer;
        
        public int stepNumber;

        public int completionOrder;

        public bool watchedAd;

    }

    /// <summary>
    /// GameStateService reads runningRecipes.Count from this data when it logs a save.
    /// </summary>
    public class RecipeServiceData
    {
        public List<RecipeControllerData> runningRecipes;

        public bool[] recipeSlotsUsage;
    }
}
