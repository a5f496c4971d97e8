using System.IO;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.StateMachine.Game;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// Ingredient sorting and grating played on the booted game: a recipe started through the RecipeService (its
	/// RecipeController builds the steps, the sorting one first), a step started through the controller, the player's
	/// taps and swipes through the host's device, until the MinigameService has handed the result to the recipe.
	/// </summary>
	[Collection( "Engine" )]
	public class SortingAndGratingRunTests
	{
		readonly Host.Device device = new Host.Device( TextWriter.Null );
		readonly MinigameService minigames;

		public SortingAndGratingRunTests()
		{
			Start.TestGame.BootPastTutorial();
			minigames = ServiceLocator.Instance.GetService<MinigameService>();
		}

		/// <summary>The recipe as the player starts it: a bag of ingredients bought, then the recipe started in a free slot.</summary>
		static RecipeController StartRecipe( string name )
		{
			Item<IngredientQualityType, IngredientBagItem>.GetItem( IngredientQualityType.Level1 ).Obtain( 1, "test", TrackLocation.RecipeScreen );
			var selected = new SelectedRecipe( Recipe.Values.First( r => r.name == name ), IngredientQualityType.Level1, RecipeCompletionStatus.InProgress );
			RecipeController controller = ServiceLocator.Instance.GetService<RecipeService>().StartNewRecipe( selected );
			Assert.NotNull( controller );
			return controller;
		}

		static bool Active( string path )
		{
			GameObject target = Host.SceneBuilder.Find( path );
			return target != null && target.activeInHierarchy;
		}

		/// <summary>Starts the step through its recipe and plays it with the player's move until the game is idle again.</summary>
		void Play( RecipeController controller, RecipeStep step, System.Action move )
		{
			var machine = ServiceLocator.Instance.GetService<GameStateMachine>();
			controller.StartStepMinigame( step );
			Assert.IsType<InMinigameState>( machine.CurrentState );
			for( int i = 0; i < 600 && minigames.IsInMinigame; i++ )
			{
				move();
				device.Execute( "frames 3" );
			}
			Assert.IsType<IdleState>( machine.CurrentState );
			Assert.Equal( RecipeStepState.Completed, step.State );
		}

		/// <summary>
		/// A player reading the bar: each ingredient a shown slot asks for gets a tap on the shelf spot holding it; or,
		/// picking wrong, a tap on a spot no slot asks for.
		/// </summary>
		void Pick( bool wrong = false )
		{
			var asked = Host.SceneBuilder.Find( "UI/IngredientSorting" ).GetComponentsInChildren<TargetIngredientGUI>()
				.Where( slot => slot.IsUsed && slot.Product != null ).Select( slot => slot.Product ).ToList();
			foreach( IngredientSpot spot in Host.SceneBuilder.Find( "Game/Kitchen/SortingShelf" ).GetComponentsInChildren<IngredientSpot>() )
				if( asked.Contains( spot.Product ) != wrong )
				{
					device.Execute( "tap " + Host.SceneBuilder.Path( spot.gameObject ) );
					device.Execute( "wait 0.5" );
					return;
				}
		}

		[Fact]
		public void SortingTheIngredientsTheBarAsksForCompletesTheRecipesFirstStepWithItsStars()
		{
			RecipeController cake = StartRecipe( "CarrotCake" );
			RecipeStep sorting = cake.RecipeSteps[0];
			Assert.Equal( MinigameID.IngredientSorting, sorting.MinigameID );
			Assert.Equal( RecipeStepState.Ready, sorting.State );

			Play( cake, sorting, () => Pick() );

			Assert.Equal( 3, sorting.MinigameResult.StarCount );
			Assert.Equal( 100f, sorting.MinigameResult.Score, 3 );
			// The steps that waited on the ingredients are ready now.
			Assert.Contains( cake.RecipeSteps, step => step != sorting && step.State == RecipeStepState.Ready );
		}

		[Fact]
		public void PickingIngredientsTheBarDoesNotAskForFindsNoneAndEndsWithNoStarsWhenTheClockRunsOut()
		{
			RecipeController cake = StartRecipe( "CarrotCake" );
			RecipeStep sorting = cake.RecipeSteps[0];

			Play( cake, sorting, () => Pick( wrong: true ) );

			Assert.Equal( 0, sorting.MinigameResult.StarCount );
			Assert.Equal( 0f, sorting.MinigameResult.Score );
			// The shelf is cleared at the end.
			Assert.Empty( Host.SceneBuilder.Find( "Game/Kitchen/SortingShelf" ).GetComponentsInChildren<IngredientSpot>() );
		}

		[Fact]
		public void GratingAProductStrokeByStrokeOverTheGraterCompletesItsStepWithItsStars()
		{
			RecipeController cake = StartRecipe( "CarrotCake" );
			RecipeStep grating = cake.RecipeSteps.First( step => step.MinigameID == MinigameID.Grating );
			Assert.NotEqual( RecipeStepState.Ready, grating.State );
			cake.SkipStep( MinigameID.IngredientSorting, true );
			Assert.Equal( RecipeStepState.Ready, grating.State );

			bool down = true;
			Play( cake, grating, () =>
			{
				if( Active( "UI/Grating/touchController" ) ) device.Execute( "swipe UI/Grating/touchController " + ( down ? "down" : "up" ) );
				down = !down;
			} );

			Assert.Equal( 3, grating.MinigameResult.StarCount );
			Assert.Equal( 100f, grating.MinigameResult.Score, 3 );
		}
	}
}
