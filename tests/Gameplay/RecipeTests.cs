/*
 * Cooks a whole recipe in the booted post-tutorial game. The test buys one level-1 ingredient bag
 * and starts a Margherita, which uses the bag. It then loops: it picks a ready step, starts its
 * minigame, completes it with three stars and the step's maximum score, and finishes the results.
 * On each pass it checks that the state machine goes to InMinigame, then MinigameResult, then back
 * to Idle. Once no steps remain, the score and stars are checked. The dish is stored only after
 * the continue button on the results window is tapped. A second test shows that a quality with no
 * owned bag throws and starts nothing.
 */
using System;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.StateMachine.Game;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	[Collection( "Engine" )]
	public class RecipeTests
	{
		[Fact]
		public void ARecipeCookedStepByStepThroughItsMinigamesIsScoredAndStoredAsADish()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			var recipes = ServiceLocator.Instance.GetService<RecipeService>();
			var minigames = ServiceLocator.Instance.GetService<MinigameService>();
			var machine = ServiceLocator.Instance.GetService<GameStateMachine>();
			var dishes = ServiceLocator.Instance.GetService<DishInventoryService>();
			IngredientBagItem bag = LocalPlayer.Instance.IngredientBags[IngredientQualityType.Level1];
			// Buying one bag guarantees there is one to use, and the count taken after the
			// purchase is the baseline.
			bag.SingleItemPackage.Buy( TrackLocation.RecipeScreen );
			int bags = bag.OwnedCount;

			RecipeController cooking = recipes.StartNewRecipe( new SelectedRecipe( Recipe.PizzaMargherita, IngredientQualityType.Level1 ) );
			Assert.Same( cooking, recipes.FocusedRecipeController );
			Assert.Equal( bags - 1, bag.OwnedCount );
			Assert.Equal( new[] { MinigameID.IngredientSorting, MinigameID.Kneading, MinigameID.Rolling, MinigameID.Slicing, MinigameID.Chopping, MinigameID.Combining, MinigameID.Baking },
				cooking.RecipeSteps.Select( step => step.MinigameID ) );
			// Only the first step is available and Ready at the start. Every later step waits for
			// its dependencies.
			Assert.Equal( new[] { RecipeStepState.Ready }, cooking.AvailableRecipeSteps.Select( step => step.State ) );
			Assert.All( cooking.RecipeSteps.Skip( 1 ), step => Assert.Equal( RecipeStepState.WaitingForDependencies, step.State ) );

			// Each step played in its minigame, which hands on its result (three stars, the step's maximum score).
			float maximum = 0f;
			while( cooking.HasStepsLeft() )
			{
				// Each pass takes the first Ready step. Completing a step is what lets later steps
				// become available.
				RecipeStep step = cooking.AvailableRecipeSteps.First( available => available.State == RecipeStepState.Ready );
				step.StartMinigame();
				EngineLoop.Frames( 3, Host.Scene.FrameTime );
				Assert.IsType<InMinigameState>( machine.CurrentState );
				minigames.CompleteMinigame( new MinigameResult( 3, step.MaximumScore ) );
				Assert.IsType<MinigameResultState>( machine.CurrentState );
				minigames.FinishResults();
				EngineLoop.Frames( 3, Host.Scene.FrameTime );
				Assert.IsType<IdleState>( machine.CurrentState );
				Assert.Equal( RecipeStepState.Completed, step.State );
				maximum += step.MaximumScore;
			}
			Assert.Equal( maximum, cooking.Score.MinigamesScore );
			// Seven steps at three stars each make 21.
			Assert.Equal( 21, cooking.TotalStarCount );
			Assert.Equal( ScoreLabel.Scrumptious, cooking.Score.ScoreLabel );
			// Finishing every step does not yet store a dish.
			Assert.Empty( dishes.GetStoredDishes() );

			// The results shown, the player goes on: the recipe is done and its dish stored.
			EngineLoop.Frames( 30, Host.Scene.FrameTime );
			new Host.Device( new System.IO.StringWriter() ).Execute( "tap UI/RecipeResultsWindow/continueButton" );
			EngineLoop.Frames( 30, Host.Scene.FrameTime );
			Assert.Empty( recipes.RunningRecipes );
			StoredDish dish = Assert.Single( dishes.GetStoredDishes() );
			Assert.Same( Recipe.PizzaMargherita, dish.Recipe );
			// The stored dish holds the recipe's total score truncated to int.
			Assert.Equal( (int)cooking.Score.TotalScore, dish.TotalScore );
		}

		[Fact]
		public void ARecipeIsNotStartedWithoutABagOfTheIngredientsChosen()
		{
			Kitchen.BootPastTutorial();
			var recipes = ServiceLocator.Instance.GetService<RecipeService>();
			Assert.True( Recipe.PizzaMargherita.CanBeMade );
			Assert.Equal( 0, LocalPlayer.Instance.IngredientBags[IngredientQualityType.Level3].OwnedCount );

			// No Level3 bag is owned, so starting with that quality throws.
			Assert.Throws<InvalidOperationException>( () => recipes.StartNewRecipe( new SelectedRecipe( Recipe.PizzaMargherita, IngredientQualityType.Level3 ) ) );

			// After the refusal, nothing is running or focused and a new recipe can still be
			// started.
			Assert.Empty( recipes.RunningRecipes );
			Assert.True( recipes.CanStartNewRecipe );
			Assert.False( recipes.HasFocusedRecipe );
		}
	}
}
