/*
 * Value wrapper naming one recipe that a tip counts toward. Locks.GetRandomRecipeTips produces
 * these, and Locks.AddRecipeTip adds one tip for each.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;

namespace Pelsara.Jalribex.PlayerData.Locking
{
    public struct RecipeTip
    {
        [SerializeField]
        private Recipe recipe;

        public RecipeTip(Recipe recipe) {
            this.recipe = recipe;
        }

        public Recipe Recipe { get { return recipe; } }

        public override string ToString() {
            return "Recipe tip: " + recipe.Name;
        }
    }
}
