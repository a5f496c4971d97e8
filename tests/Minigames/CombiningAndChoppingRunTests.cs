using System.IO;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.StateMachine.Game;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// Chopping and combining played on the booted game: the pizza started through the RecipeService (its
	/// RecipeController builds the steps: the mozzarella chopped, the topped pizza combined), the steps before the one
	/// played skipped as the recipe allows, the player's taps through the host's device until the MinigameService has
	/// handed the result to the recipe.
	/// </summary>
	[Collection( "Engine" )]
	public class CombiningAndChoppingRunTests
	{
		readonly Host.Device device = new Host.Device( TextWriter.Null );
		readonly MinigameService minigames;
		readonly RecipeController pizza;

		public CombiningAndChoppingRunTests()
		{
			Start.TestGame.BootPastTutorial();
			minigames = ServiceLocator.Instance.GetService<MinigameService>();
			Item<IngredientQualityType, IngredientBagItem>.GetItem( IngredientQualityType.Level1 ).Obtain( 1, "test", TrackLocation.RecipeScreen );
			var selected = new SelectedRecipe( Recipe.Values.First( r => r.name == "PizzaMargherita" ), IngredientQualityType.Level1, RecipeCompletionStatus.InProgress );
			pizza = ServiceLocator.Instance.GetService<RecipeService>().StartNewRecipe( selected );
			Assert.NotNull( pizza );
		}

		/// <summary>The recipe's step of a minigame, made ready by skipping (with full results) the steps it waits on.</summary>
		RecipeStep ReadyStep( MinigameID id )
		{
			RecipeStep step = pizza.RecipeSteps.Single( s => s.MinigameID == id );
			while( step.State != RecipeStepState.Ready )
				pizza.SkipStep( pizza.RecipeSteps.First( s => s != step && s.State == RecipeStepState.Ready ).MinigameID, true );
			return step;
		}

		/// <summary>Starts the step through its recipe and taps the window's touch area while the minigame runs.</summary>
		void Play( RecipeStep step, bool tap )
		{
			var machine = ServiceLocator.Instance.GetService<GameStateMachine>();
			pizza.StartStepMinigame( step );
			Assert.IsType<InMinigameState>( machine.CurrentState );
			string touch = "UI/" + step.MinigameID.name + "/touchController";
			for( int i = 0; i < 600 && minigames.IsInMinigame; i++ )
			{
				GameObject target = Host.SceneBuilder.Find( touch );
				if( tap && target != null && target.activeInHierarchy ) device.Execute( "tap " + touch );
				device.Execute( "frames 3" );
			}
			Assert.IsType<IdleState>( machine.CurrentState );
			Assert.Equal( RecipeStepState.Completed, step.State );
		}

		[Fact]
		public void ChoppingTheMozzarellaTapByTapCompletesItsStepWithItsStars()
		{
			RecipeStep chopping = ReadyStep( MinigameID.Chopping );

			Play( chopping, tap: true );

			Assert.Equal( 3, chopping.MinigameResult.StarCount );
			Assert.Equal( 100f, chopping.MinigameResult.Score, 3 );
			// The bowls and the products are cleared off the board at the end.
			Assert.Equal( 0, Host.SceneBuilder.Find( "Game/Kitchen/ChoppingArea/Bowls" ).transform.childCount );
		}

		[Fact]
		public void CombiningThePizzaBaseAndToppingsTapByTapCompletesItsStepAndReadiesTheBaking()
		{
			RecipeStep combining = ReadyStep( MinigameID.Combining );
			Assert.Equal( 3, combining.Inputs.Count );

			Play( combining, tap: true );

			Assert.Equal( 3, combining.MinigameResult.StarCount );
			Assert.Equal( 100f, combining.MinigameResult.Score, 3 );
			Assert.Equal( RecipeStepState.Ready, pizza.RecipeSteps.Single( s => s.MinigameID == MinigameID.Baking ).State );
		}

		[Fact]
		public void CombiningWithNoTapsEndsWithNoStarsWhenTheClockRunsOutAndLeavesNothingOnTheSpot()
		{
			RecipeStep combining = ReadyStep( MinigameID.Combining );

			Play( combining, tap: false );

			Assert.Equal( 0, combining.MinigameResult.StarCount );
			Assert.Equal( 0f, combining.MinigameResult.Score );
			Assert.Equal( 0, LocationID.CombiningLocationIDs.ComposePosition.Transform.Cast<Transform>().Count( child => child.gameObject.activeSelf ) );
		}
	}
}
