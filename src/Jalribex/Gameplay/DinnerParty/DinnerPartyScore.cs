/*
 * Accumulates the score of a dinner party as its recipes are scored, keeping minigame, ingredient
 * bonus, mastery bonus and maximum possible totals plus a per-player seasoning tally. TotalScore
 * and SeasoningScore are recomputed on every read, and ScoreLabel is derived from the total
 * against the accumulated maximum. AddTableDecorationBonus reads the current minigame total, so it
 * only reflects recipe scores already added when it is called.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
    public class DinnerPartyScore
    {
        [SerializeField] private float minigamesScore;
        [SerializeField] private float ingredientsBonusScore;
        [SerializeField] private float maximumPossibleScore;
        [SerializeField] private float recipeMasteryBonusScore;
        [SerializeField] private float tableDecorationScore;

        /// <summary>
        /// Seasoning is tallied per player id, so a player who seasons several recipes accumulates
        /// one entry; SeasoningScore sums all entries.
        /// </summary>
        private Dictionary<string, float> seasonerPlayerIdToScore = new Dictionary<string, float>();

        public float MinigamesScore => minigamesScore;
        public float IngredientsBonusScore => ingredientsBonusScore;
        public float MaximumPossibleScore => maximumPossibleScore;
        public float RecipeMasteryBonusScore => recipeMasteryBonusScore;
        public float TableDecorationScore => tableDecorationScore;
        public Dictionary<string, float> SeasonerPlayerIdToScore => seasonerPlayerIdToScore;

        public ScoreLabel ScoreLabel => ScoreLabelUtility.GetScoreLabel(TotalScore, MaximumPossibleScore);
        public float TotalScore => minigamesScore + ingredientsBonusScore + recipeMasteryBonusScore + SeasoningScore + TableDecorationScore;
        public float SeasoningScore => seasonerPlayerIdToScore.Sum(kvp => kvp.Value);

        public void AddRecipeScore(RecipeScore recipeScore)
        {
            minigamesScore += recipeScore.MinigamesScore;
            ingredientsBonusScore += recipeScore.IngredientsBonusScore;
            maximumPossibleScore += recipeScore.MaximumPossibleScore;
            recipeMasteryBonusScore += recipeScore.RecipeMasteryBonusScore;
            for (int i = 0; i < recipeScore.SeasonerPlayerIds.Count; i++)
            {
                string seasonerPlayerId = recipeScore.SeasonerPlayerIds[i];
                // The first time a player id appears its entry starts at 0 so the addition below
                // has a key to read; an id listed twice in one recipe is credited twice.
                if (!seasonerPlayerIdToScore.ContainsKey(seasonerPlayerId))
                {
                    seasonerPlayerIdToScore[seasonerPlayerId] = 0;
                }

                seasonerPlayerIdToScore[seasonerPlayerId] = seasonerPlayerIdToScore[seasonerPlayerId] + recipeScore.SeasoningBonusScorePerPlayer;
            }
        }

        /// <summary>
        /// Unlike AddRecipeScore, this adds nothing to the seasoning tally.
        /// </summary>
        public void AddCompletedRecipeScore(DishInventory.StoredDish dishStored)
        {
            minigamesScore += dishStored.MinigamesScore;
            ingredientsBonusScore += dishStored.IngredientsBonusScore;
            maximumPossibleScore += dishStored.MaximumScore;
            recipeMasteryBonusScore += dishStored.RecipeMasteryBonusScore;
        }

        public void AddTableDecorationBonus(int bonus)
        {
            // Replaces any earlier decoration score with a percentage of the minigame total, e.g.
            // bonus 15 with MinigamesScore 200 gives 200 * 0.15 = 30.
            tableDecorationScore = MinigamesScore * (bonus / 100f);
        }

    }
}
