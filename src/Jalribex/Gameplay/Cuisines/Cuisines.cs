/*
 * Database asset listing the Cuisine values, with a lazily snapshotted icon and static helpers
 * over recipes and lock state. Recipes groups every Recipe by cuisine once and caches the result
 * statically. UnlockedCuisineContainsIngredient and GetUnlockedCuisines filter the values by
 * IsLocked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Gameplay.Products.Ingredients;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Cuisines
{
    [CreateAssetMenu(menuName = "Database/Cuisines")]
    public class Cuisines : Enum<Cuisine>
    {
        #region Serialized fields
        [SerializeField]
        private GameObject cuisineIconPrefab;
        #endregion

        /// <summary>
        /// Icon for this cuisine, snapshotted from the icon prefab
        /// </summary>
        [NonSerialized]
        private SnapshotTexture cuisineIconTexture;
        public SnapshotTexture CuisineIconTexture
        {
            get
            {
                // The snapshot is built from the prefab on first access and kept for later calls.
                // The field is not serialized, so it is built again after a reload.
                if (this.cuisineIconTexture == null)
                {
                    this.cuisineIconTexture = new SnapshotTexture(this.cuisineIconPrefab, SnapshotCameraLocationID.ProductDisplay, SnapshotSizes.DishIcon, true);
                }
                return this.cuisineIconTexture;
            }
        }

        private static Dictionary<Cuisine, List<Recipe>> recipes;
        /// <summary>
        /// Built once from Recipe.Values and cached, so recipes added later are not included.
        /// Recipes with no cuisine are left out. A cuisine with no recipes has no key, so indexing
        /// it throws KeyNotFoundException. For example, two recipes with the same cuisine and one
        /// with none produce one key holding two recipes.
        /// </summary>
        public static Dictionary<Cuisine, List<Recipe>> Recipes
        {
            get
            {
                if (recipes == null)
                {
                    recipes = new Dictionary<Cuisine, List<Recipe>>();
                    foreach (Recipe recipe in Recipe.Values)
                    {
                        if (recipe.Cuisine == null)
                        {
                            continue;
                        }
                        if (!recipes.ContainsKey(recipe.Cuisine))
                        {
                            recipes.Add(recipe.Cuisine, new List<Recipe>());
                        }
                        recipes[recipe.Cuisine].Add(recipe);
                    }
                }
                return recipes;
            }
        }

        /// <summary>
        /// Returns true at the first available recipe of an unlocked cuisine that requires the
        /// ingredient. It returns false when no such recipe exists, including when there are no
        /// values.
        /// </summary>
        public static bool UnlockedCuisineContainsIngredient(Ingredient ingredient)
        {
            for (int index = 0; index < Values.Count; index++)
            {
                if (Values[index] == null || Values[index].IsLocked)
                {
                    continue;
                }
                Cuisine c = Values[index];
                for (int i = 0; i < c.Recipes.Count; i++)
                {
                    if (!c.Recipes[i].IsAvailable)
                    {
                        continue;
                    }
                    if (c.Recipes[i].RequiredIngredients.Contains(ingredient))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static List<Cuisine> GetUnlockedCuisines()
        {
            // Like the loop above, this skips null entries.
            return Values.Where(o => o != null && !o.IsLocked).ToList();
        }

    }
}
