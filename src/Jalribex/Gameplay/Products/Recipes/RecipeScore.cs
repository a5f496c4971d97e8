/*
 * Holds the score parts of one finished recipe, serialized with Unity, and derives the total
 * score, the score label and the list of seasoning players from them. Seasoner players are looked
 * up by ID through a friends service shared by every instance, on first read only, and then
 * cached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.PlayerData;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
    [Serializable]
    public class RecipeScore
    {
        /// <summary>
        /// Static, so every RecipeScore resolves seasoners through the same service reference.
        /// </summary>
        private static ServiceReference<FriendsService> friendsService;
        [SerializeField] private float minigamesScore;
        [SerializeField] private float ingredientsBonusScore;
        [SerializeField] private float seasoningBonusScorePerPlayer;
        [SerializeField] private float recipeMasteryBonusScore;
        [SerializeField] private float maximumPossibleScore;
        /// <summary>
        /// Only the IDs are serialized; the resolved Player objects are rebuilt from them at
        /// runtime.
        /// </summary>
        [SerializeField] private List<string> seasonerPlayerIds;
        
        /// <summary>
        /// Cache for Seasoners; null means the IDs have not been resolved yet.
        /// </summary>
        private IList<Player> seasoners = null;

        public RecipeScore(float minigamesScore, float ingredientsBonusScore, float seasoningBonusScorePerPlayer, float recipeMasteryBonusScore, float maximumPossibleScore, List<string> seasonerPlayerIds)
        {
            this.minigamesScore = minigamesScore;
            this.ingredientsBonusScore = ingredientsBonusScore;
            this.maximumPossibleScore = maximumPossibleScore;
            this.seasoningBonusScorePerPlayer = seasoningBonusScorePerPlayer;
            this.seasonerPlayerIds = seasonerPlayerIds;
            this.recipeMasteryBonusScore = recipeMasteryBonusScore;
        }

        public float MinigamesScore
        {
            get { return minigamesScore; }
        }

        public float IngredientsBonusScore
        {
            get { return ingredientsBonusScore; }
        }

        public float SeasoningBonusScorePerPlayer
        {
            get { return seasoningBonusScorePerPlayer; }
        }

        public float RecipeMasteryBonusScore
        {
            get { return recipeMasteryBonusScore; }
        }

        public float MaximumPossibleScore
        {
            get { return maximumPossibleScore; }
        }
        
        public List<string> SeasonerPlayerIds
        {
            get { return seasonerPlayerIds; }
        }

        /// <summary>
        /// Built on first access and reused after that, so later changes to the ID list are not
        /// reflected. IDs the friends service cannot resolve are skipped, so this list can be
        /// shorter than SeasonerPlayerIds.
        /// </summary>
        public IList<Player> Seasoners {
            get {
                if (seasoners == null) {
                    List<Player> playersList = new List<Player>();
                    foreach (string seasonerPlayerId in seasonerPlayerIds) {
                        Player player = friendsService.Reference.GetFriendById(seasonerPlayerId);
                        if (player != null) {
                            playersList.Add(player);
                        }
                    }
                    
                    seasoners = playersList.AsReadOnly();
                }
                
                return seasoners;
            }
        }

        public ScoreLabel ScoreLabel {
            // The label is chosen from the total relative to the maximum possible score, so both
            // must use the same scale.
            get { return ScoreLabelUtility.GetScoreLabel(TotalScore, MaximumPossibleScore); }
        }

        public float TotalScore {
            // Example: minigames 50, ingredients 10, mastery 20 and 3 seasoner IDs at 5 each give
            // 50 + 10 + 20 + 15 = 95.
            get { return minigamesScore + ingredientsBonusScore + recipeMasteryBonusScore + SeasoningScore; }
        }

        public float SeasoningScore {
            // Counts the stored IDs, not the resolved Seasoners, so an ID with no matching friend
            // still adds its bonus.
            get { return seasoningBonusScorePerPlayer * seasonerPlayerIds.Count; }
        }
    }
}
