/*
 * An enum-style database asset of every Ingredient with two static queries. One returns the
 * ingredients that have a prefab, cached as a read-only list; the other returns the ingredients
 * needed by the recipes that are currently available.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products.Ingredients
{
    [CreateAssetMenu(menuName = "Database/Ingredients")]
    public class Ingredients : Enum<Ingredient>
    {
        private static ReadOnlyCollection<Ingredient> sourceIngredients;

        public static IList<Ingredient> SourceIngredients
        {
            get
            {
                // Built only once, on first access; ingredients without a Prefab are excluded, and
                // values added afterwards are not seen.
                if (sourceIngredients == null)
                {
                    sourceIngredients = new ReadOnlyCollection<Ingredient>(
                        Values.Where(i => i.Prefab != null).ToList());
                }
                return sourceIngredients;
            }
        }

        /// <summary>
        /// Rebuilt on every call, and duplicates are kept: an ingredient needed by two available
        /// recipes appears twice.
        /// </summary>
        public static List<Ingredient> GetAvailableIngredients()
        {
            var output = new List<Ingredient>();
            var recipes = Recipes.Recipes.GetAvailableRecipes();
            foreach (var recipe in recipes)
            {
                output.AddRange(recipe.RequiredIngredients);
            }
            return output;
        }
    }
}
