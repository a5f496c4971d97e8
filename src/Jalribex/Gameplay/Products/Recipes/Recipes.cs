using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.Framework.TweakPanel;
using UnityEngine;
using System.Linq;
using Pelsara.Jalribex.Gameplay.Cuisines;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
	// Data that describes a combination of minigames (Recipe Steps) resulting in a mini-dish
	// This hidden database object contains all recipes from any Cuisine type (scenes such as
	// restaurant or cafe)

	[CreateAssetMenu( menuName = "Database/Recipes")]
	[TweakableClass("Recipe")]
	public class Recipes : Enum<Recipe>
	{
		/// <summary>
		/// Exposes the enum's own list so the tweak panel can show every recipe, read-only.
		/// </summary>
		[TweakableField(TweakFlag.ReadOnly)]
		public IList<Recipe> Items { get { return this; } }
			
		/// <summary>
		/// Each query scans every recipe and returns a new list; an empty list when nothing
		/// matches.
		/// </summary>
		public static List<Recipe> GetRecipesOfType(FoodType foodType)
		{
			return Recipes.Values.Where(recipe => recipe.FoodType == foodType).ToList();
		}

		public static List<Recipe> GetRecipesFromCuisine(Cuisine targetCuisine)
		{
			return Recipes.Values.Where(recipe => recipe.Cuisine == targetCuisine).ToList();
		}
	
		public static List<Recipe> GetAvailableRecipes()
		{
			return Recipes.Values.Where( (recipe) => recipe.IsAvailable == true ).ToList();
		}
						
		/// <summary>
		/// Registering in OnEnable makes the asset visible to the tweak panel whenever it loads.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();
			TweakPanel.RegisterTweakableObject( this );
		}
	}
}
