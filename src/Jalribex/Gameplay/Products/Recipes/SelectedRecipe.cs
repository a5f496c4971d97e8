using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.DishInventory;
using UnityEngine.Serialization;
using Pelsara.Jalribex.GameState;
using UnityEngine;
using Pelsara.Jalribex.PlayerData.IngredientBags;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
	// Used to store which Recipe has been selected by the player within the Recipe Controller
	// A recipe can only be selected once, and must either be finished or cleared, before another can be chosen
	public struct SelectedRecipe
	{
		/// <summary>
		/// Only the recipe and the ingredient quality are serialized fields; start status and
		/// stored dish are not.
		/// </summary>
		[SerializeField]
		Recipe recipe;
		[SerializeField]
		IngredientQualityType ingredientQuality;

		RecipeCompletionStatus recipeStartStatus;
		StoredDish dishStored; // if we finished a dinner set, the dish we created


		/// <summary>
		/// As a struct, a default value has a null recipe, so a null check tells whether anything
		/// is selected.
		/// </summary>
		public SelectedRecipe( Recipe recipe, IngredientQualityType ingredientQuality,
							   RecipeCompletionStatus recipeStartStatus = RecipeCompletionStatus.InProgress,
			StoredDish dishStored = null )
		{
			this.ingredientQuality = ingredientQuality;
			this.recipe = recipe;
			this.recipeStartStatus = recipeStartStatus;
			this.dishStored = dishStored;
		}

		public Recipe Recipe { get { return recipe; } }
		public IngredientQualityType IngredientQuality { get { return ingredientQuality; } }

		public RecipeCompletionStatus RecipeStartStatus { get { return recipeStartStatus; } }
		public StoredDish DishStored { get { return dishStored; } }

	}

}
