/*
 * Turns the flat Real Recipes rows into one RealRecipe per recipe, holding its instructions,
 * ingredient quantities and utensils. Each row names a recipe and may add an instruction key, one
 * ingredient with its quantity, and one utensil. RealRecipesSheet builds this map once, on the
 * first read of RecipeToRealRecipes or GetRealRecipe, and hands out the same RealRecipe objects
 * afterwards. RealRecipe and its nested IngredientQuantity localize their text only when
 * DisplayInstructions or DisplayQuantity is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Jalribex.Gameplay.Products.Ingredients;
using UnityEngine;
using UnityQuickSheet;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Utensils;
using Pelsara.Jalribex.Gameplay.Products;

using Pelsara.Localizations;

namespace Pelsara.Jalribex.Sheets {
    /// <summary>
    /// Assembled result for one recipe. The lists start empty, and RealRecipesSheet.Initialize
    /// fills them through the List references the getters return.
    /// </summary>
    [Serializable]
    public class RealRecipe {
        private List<IngredientQuantity> ingredientQuantities;
        private List<Utensil> utensils;
        private string instructionLocalizationKey;

        public RealRecipe() {
            utensils = new List<Utensil>();
            ingredientQuantities = new List<IngredientQuantity>();
        }

        public List<IngredientQuantity> IngredientQuantities { get { return ingredientQuantities; } }
        public List<Utensil> Utensils { get { return utensils; } }

        public string DisplayInstructions {
            get {
                return Localization.Localize(instructionLocalizationKey, true, true);
            }
        }

        /// <summary>
        /// A recipe built only from rows with empty instruction keys stays invalid, even if it has
        /// ingredients or utensils.
        /// </summary>
        public bool IsValid() {
            return (string.IsNullOrEmpty(instructionLocalizationKey) == false);
        }

        public void SetInstructionLocalizationKey(string targetKey) {
            this.instructionLocalizationKey = targetKey;
        }

        

        /// <summary>
        /// One ingredient line. The amount is stored as a number, and the unit text comes from a
        /// localization key.
        /// </summary>
        public class IngredientQuantity {
            private Ingredient ingredient;
            private string quantityLocalizationKey;
            private float amount;

            public IngredientQuantity(Ingredient ingredient, float amount, string quantityLocalizationKey) {
                this.ingredient = ingredient;
                this.amount = amount;
                this.quantityLocalizationKey = quantityLocalizationKey;
            }

            public Ingredient Ingredient {
                get {
                    return ingredient;
                }
            }

            public string DisplayQuantity {
                get {
                    // String.Format renders the float with the current culture. An amount of 2.5
                    // with a key that localizes to cups reads "2.5 cups" or "2,5 cups" depending
                    // on the culture.
                    return String.Format("{0} {1}", amount, Localization.Localize(quantityLocalizationKey, true, true));
                }
            }
        }
    }

    /// <summary>
    /// One spreadsheet row. Several rows share a Recipe value, and the sheet merges them into one
    /// RealRecipe.
    /// </summary>
    [Serializable]
    public class RealRecipesRecord {
        /// <summary>
        /// 
        /// Field Name                     Type             GoogleDoc
        /// Recipe                 Recipe                           Recipe
        /// Instruction Localization Key                     string                       Instruction Localization Key
        /// Ingredient                     Ingredient                    Ingredient
        /// Quantity           float               Quantity
        /// Utensil               Utensil               Utensil
        /// Quantity Localization Key            string    Quantity Localization Key
        /// 
        /// </summary>
        /// 
        [SerializeField]
        [Column("Recipe")]
        private Recipe recipe;

        [SerializeField]
        [Column("Instruction Localization Key")]
        private string instructionLocalizationKey;

        [SerializeField]
        [Column("Ingredient")]
        private Ingredient ingredient;

        [SerializeField]
        [Column("Quantity")]
        private float quantity;

        [SerializeField]
        [Column("Quantity Localization Key")]
        private string quantityLocalizationKey;

        [SerializeField]
        [Column("Utensil")]
        private Utensil utensil;

        public Recipe Recipe {
            get {
                return this.recipe;
            }
        }

        public string InstructionLocalizationKey {
            get {
                return this.instructionLocalizationKey;
            }
        }

        public Ingredient Ingredient {
            get {
                return this.ingredient;
            }
        }

        public float Quantity {
            get {
                return this.quantity;
            }
        }

        public string QuantityLocalizationKey {
            get {
                return this.quantityLocalizationKey;
            }
        }

        public Utensil Utensil {
            get {
                return this.utensil;
            }
        }
    }

    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/RealRecipesSheet", fileName = "RealRecipesSheet")]
    public class RealRecipesSheet : Sheet<RealRecipesRecord> {
        /// <summary>
        /// Invoke QuickSheet from the Editor Menu: Tools -> Quick Sheet to display the QuickSheetWindow
        /// </summary>
        private const string DefaultDocumentName = "Sara's Big Balance Sheet";
        private const string DefaultWorksheetName = "Real Recipes";

        public RealRecipesSheet() {
            base.documentName = DefaultDocumentName;
            base.worksheetName = DefaultWorksheetName;
        }

        /// <summary>
        /// Every read runs Initialize, which returns at once after the first build.
        /// </summary>
        public Dictionary<Recipe, RealRecipe> RecipeToRealRecipes {
            get {
                Initialize();

                return recipeToRealRecipes;
            }
        }

        /// <summary>
        /// Groups the rows by Recipe once, on first access. Each row with a non-empty instruction
        /// key overwrites it, so the last such row for a recipe wins; empty cells are skipped.
        /// </summary>
        private void Initialize() {
            if (recipeToRealRecipes != null) {
                return;
            }

            recipeToRealRecipes = new Dictionary<Recipe, RealRecipe>();

            // Example: take three rows, all for Soup. The first has instruction key K and 2 of
            // Salt; the second has an empty key, 1 of Pepper and a Pot; the third has an empty
            // key, no ingredient and a Pot. Together they yield one Soup entry with key K, two
            // ingredient lines and a single Pot.
            foreach (RealRecipesRecord recipe in this.records) {
                if (recipeToRealRecipes.ContainsKey(recipe.Recipe) == false) {
                    recipeToRealRecipes.Add(recipe.Recipe, new RealRecipe());
                }

                RealRecipe target = recipeToRealRecipes[recipe.Recipe];

                if (string.IsNullOrEmpty(recipe.InstructionLocalizationKey) == false) {
                    target.SetInstructionLocalizationKey(recipe.InstructionLocalizationKey);
                }

                // Utensils are deduplicated through List.Contains, which uses the type's equality.
                // Rows with a null utensil or an empty EnumItemGuid add nothing.
                if (recipe.Utensil != null
                    && (string.IsNullOrEmpty(recipe.Utensil.EnumItemGuid) == false)
                    && target.Utensils.Contains(recipe.Utensil) == false) {
                    target.Utensils.Add(recipe.Utensil);
                }

                // Ingredients are not deduplicated. The same ingredient on two rows gives two
                // lines, each with its own quantity and unit key.
                if (recipe.Ingredient != null
                   && string.IsNullOrEmpty(recipe.Ingredient.EnumItemGuid) == false) {
                    RealRecipe.IngredientQuantity ingredientQuantity =
                        new RealRecipe.IngredientQuantity(recipe.Ingredient, recipe.Quantity, recipe.QuantityLocalizationKey);
                    target.IngredientQuantities.Add(ingredientQuantity);
                }
            }
        }

        /// <summary>
        /// Null until the first Initialize call builds it. It then holds every recipe that appears
        /// on at least one row.
        /// </summary>
        private Dictionary<Recipe, RealRecipe> recipeToRealRecipes;

        /// <summary>
        /// Returns null for a recipe that has no rows. Otherwise it returns the shared instance
        /// built by Initialize.
        /// </summary>
        public RealRecipe GetRealRecipe(Recipe recipe) {

            if (RecipeToRealRecipes.ContainsKey(recipe)) {
                return RecipeToRealRecipes[recipe];
            }

            return null;
        }
    }
}
