using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.IngredientBags;

namespace Jalribex.Tests.Dinner
{
	/// <summary>
	/// The booted game's parts the dinner party, quest and reward tests act through: its services from the locator,
	/// its guests, and a recipe finished in the kitchen.
	/// </summary>
	static class DinnerGame
	{
		public static T Service<T>() where T : class
		{
			return ServiceLocator.Instance.GetService<T>( true );
		}

		public static Guest Guest( string id )
		{
			return Service<DinnerPartyService>().Guests.First( g => g.ID == id );
		}

		public static Recipe Recipe( string name )
		{
			return Pelsara.Jalribex.Gameplay.Products.Recipes.Recipe.Values.First( r => r.Name == name );
		}

		/// <summary>
		/// A recipe finished in the kitchen with the given minigame score: its controller as the recipe service holds
		/// it (a running recipe read back from the save), reported done as the service reports a finished recipe. (The
		/// kitchen's own minigames are played in the minigame tests.)
		/// </summary>
		public static RecipeController Finish( string recipeName, float score = 400f, string id = null )
		{
			var controller = new RecipeController();
			controller.LoadData( new RecipeControllerData {
				id = id ?? System.Guid.NewGuid().ToString(),
				recipe = Recipe( recipeName ),
				score = new RecipeScore( score, 0f, 0f, 0f, 1000f, new List<string>() ),
				ingredientQuality = IngredientQualityType.Level1,
			} );
			Events.Recipes.OnCompleted.Dispatch( controller );
			return controller;
		}

		/// <summary>A finished recipe's dish, as the dish inventory stores it.</summary>
		public static StoredDish Dish( string recipeName, float score = 400f )
		{
			var controller = Finish( recipeName, score );
			return Service<DishInventoryService>().GetStoredDishes().Last( d => d.Recipe == controller.Recipe );
		}
	}
}
