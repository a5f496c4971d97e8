/*
 * Countable objective for dishes of one food type, picked at random from the types of available
 * recipes. Each completed recipe of that type adds one. The quest icon comes from a random recipe
 * of that type, picked once and cached.
 */
using System;
using System.Linq;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public class CookFoodTypeObjective : CountableObjective
	{
		[SerializeField]
		private FoodType foodType;

		[NonSerialized]
		private Recipe textureRecipe;

		private Texture achievementGUITexture;
		
		public override LoadableTexture QuestGUITexture
		{
			get
			{
				if (textureRecipe == null)
				{
					textureRecipe = Recipes.GetRecipesOfType( foodType ).Random();
				}

				return textureRecipe.GUITexture;
			}
		}

		public override ObjectiveType Type
		{
			get
			{
				return ObjectiveType.CookFoodType;
			}
		}

		protected override void GenerateContent()
		{
			// Each type appears once per available recipe, so types with more available recipes
			// are more likely to be picked.
			var availableTypes = Recipe.Values.Where( r => r.IsAvailable ).Select( r => r.FoodType ).ToArray();
			foodType = availableTypes.Random();
		}

		public override string Description
		{
			get
			{
				return string.Format("Cook {0} dishes of type {1}", RequiredCount, foodType);
			}
		}

		protected override void RegisterEvents()
		{
			Events.Recipes.OnCompleted += OnRecipeCompleted;
		}

		protected override void UnregisterEvents()
		{
			Events.Recipes.OnCompleted -= OnRecipeCompleted;
		}

		private void OnRecipeCompleted( RecipeController controller )
		{
			if ( controller.Recipe.FoodType == foodType )
			{
				Obtain( 1 );
			}
		}

		public override string ToString()
		{
			// Produces the type, the food type in brackets, then the progress counter.
			return Type + " (" + foodType + ") - " + ProgressAsCounterString;
		}
	}
}
