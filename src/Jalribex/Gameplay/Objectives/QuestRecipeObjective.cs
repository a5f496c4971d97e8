/*
 * A quest objective that asks the player to cook one recipe. The recipe is picked at random from
 * the available ones when content is generated, and it also supplies the quest texture, the
 * description text and the debug string.
 */
using System.Linq;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class QuestRecipeObjective : QuestObjective, IHasRecipeObjective
    {
        [SerializeField]
        private Recipe recipe;

        public Recipe Recipe
        {
            get { return recipe; }
            set { recipe = value; }
        }

        public override LoadableTexture QuestGUITexture
        {
            get { return recipe.PresentationGUITexture; }
        }

        public override ObjectiveType Type { get { return ObjectiveType.RecipeQuest; } }

        protected override void GenerateContent()
        {
            // Only recipes whose IsAvailable is true are candidates, so a recipe that is not
            // available is never chosen.
            var availableRecipes = Recipe.Values.Where(r => r.IsAvailable).ToArray();

            recipe = availableRecipes.Random();
        }

        public override string Description
        {
            get { return string.Format ("Cook {0}", recipe.DisplayName); }
        }

        public override string ToString()
        {
            return Type + " (" + recipe + ")";
        }
    }
}
