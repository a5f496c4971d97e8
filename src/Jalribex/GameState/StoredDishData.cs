/*
 * Plain saved record of a dish: its recipe, score and mastery level.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;

namespace Pelsara.Jalribex.GameState
{
    public class StoredDishData
    {
        public Recipe recipe;
        public RecipeScore score;
        public int masteryLevel;
    }
}
