/*
 * Show fills the real-recipe window from a recipe's RealRecipe sheet entry and opens it, and it
 * also remembers the recipe for the Recipe property. Ingredients and utensils each become one text
 * with a line per entry. The instructions are copied as they are given.
 */
using System.Text;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Sheets;
using Pelsara.Localizations;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.RealRecipe
{
	/// <summary>
	/// How to cook a recipe at home: its name, the ingredients with their quantities, the
	/// utensils and the instructions, from the real recipes sheet.
	/// </summary>
	public class RealRecipeWindow : TabletContentWindow
	{
		[SerializeField]
		private Text recipeNameText;

		[SerializeField]
		private Text ingredientsText;

		[SerializeField]
		private Text utensilsText;

		[SerializeField]
		private Text instructionsText;

		private Recipe recipe;

		public Recipe Recipe { get { return recipe; } }

		protected override LocalizationKey WindowTitleLocalizationKey
		{
			get { return LocalizationKeys.TabletWindowRealRecipe; }
		}

		public void Show( Recipe targetRecipe )
		{
			recipe = targetRecipe;
			Sheets.RealRecipe realRecipe = targetRecipe.RealRecipe;

			recipeNameText.text = targetRecipe.DisplayName;

			var ingredients = new StringBuilder();
			foreach( var quantity in realRecipe.IngredientQuantities )
			{
				// Each line is the quantity's display text, a space, then the ingredient's name,
				// so "200 g" and "Flour" give "200 g Flour".
				ingredients.AppendLine( quantity.DisplayQuantity + " " + quantity.Ingredient.DisplayName );
			}
			ingredientsText.text = ingredients.ToString();

			var utensils = new StringBuilder();
			foreach( var utensil in realRecipe.Utensils )
			{
				utensils.AppendLine( utensil.DisplayName );
			}
			utensilsText.text = utensils.ToString();

			instructionsText.text = realRecipe.DisplayInstructions;
			Open();
		}
	}
}
