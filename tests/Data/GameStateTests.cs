using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Timers;
using Pelsara.Framework.UserData;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Data
{
	[Collection( "Engine" )]
	public class GameStateTests
	{
		[Fact]
		public void SavedGameStateIsReadBackAfterARestart()
		{
			Jalribex.Tests.Start.TestGame.Boot();
			var userData = ServiceLocator.Instance.GetService<IUserDataService>();
			var step = new RecipeStepData { state = RecipeStepState.InProgress, stepNumber = 2, completionOrder = 1, progressTimer = new PersistentTimer( TimeSpan.FromMinutes( 5 ) ) };
			var saved = new GameStateData {
				recipeService = new RecipeServiceData {
					runningRecipes = new List<RecipeControllerData> { new RecipeControllerData { id = "recipe-1", slotID = 1, recipeSteps = new List<RecipeStepData> { step } } },
					recipeSlotsUsage = new[] { false, true },
				},
				dishInventoryService = new DishInventoryServiceData { storedDishes = new List<StoredDishData> { new StoredDishData { masteryLevel = 3 } } },
			};

			userData.SetObject( GameStateService.STORAGE_KEY, saved );
			Application.persistentDataPath = Application.persistentDataPath;
			GameStateData loaded = null;
			userData.GetObject( GameStateService.STORAGE_KEY, ref loaded );

			var recipe = Assert.Single( loaded.recipeService.runningRecipes );
			Assert.Equal( "recipe-1", recipe.id );
			Assert.Equal( 1, recipe.slotID );
			Assert.Equal( new[] { false, true }, loaded.recipeService.recipeSlotsUsage );
			var loadedStep = Assert.Single( recipe.recipeSteps );
			Assert.Equal( RecipeStepState.InProgress, loadedStep.state );
			Assert.Equal( 2, loadedStep.stepNumber );
			Assert.InRange( loadedStep.progressTimer.RemainingTimeAsSeconds, 290f, 300f );
			Assert.Equal( 3, Assert.Single( loaded.dishInventoryService.storedDishes ).masteryLevel );
			Assert.Null( loaded.dinnerPartyService );
		}
	}
}
