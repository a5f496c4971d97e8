using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Kneading;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.StateMachine;
using Pelsara.Jalribex.StateMachine.Game;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// Kneading, straining, whisking and pasta making played on the booted game: a step of the pizza recipe started
	/// through its RecipeController, the player's fingers on the game's touch surfaces and targets through the host's
	/// device, until the MinigameService has handed the result to the recipe and the state machine is idle again.
	/// </summary>
	[Collection( "Engine" )]
	public class DoughAndBowlMinigameRunTests
	{
		/// <summary>
		/// A fresh start of the game, then a Ready step making the product, of a pizza recipe played in slot 0. The
		/// controller gets the one step by hand: its own CreateSteps stops on the ingredient sorting step, which no
		/// controller of the first commit plays (CombineRecipeSteps asks every step's controller).
		/// </summary>
		static RecipeStep StartStep( string product )
		{
			Start.TestGame.Boot();
			var recipe = new RecipeController();
			recipe.LoadData( new RecipeControllerData { recipe = Recipe.Values.First( r => r.name == "PizzaMargherita" ), id = "pizza" } );
			var step = new RecipeStep( recipe, Resources.Load<MinigameProduct>( "Gameplay/Products/" + product ) );
			recipe.Set( "recipeSteps", new List<RecipeStep> { step } );
			step.SetState( RecipeStepState.Ready );
			recipe.StartStepMinigame( step );
			Assert.Equal( nameof( InMinigameState ), Host.Scene.GameState() );
			return step;
		}

		/// <summary>
		/// Frames run (each after the player's move) until the game is idle again; the minigames the state machine took
		/// to their results on the way (CompleteMinigameTransition), in order.
		/// </summary>
		static List<MinigameID> PlayUntilIdle( System.Action move, int frames = 4000 )
		{
			var completed = new List<MinigameID>();
			System.Action<MinigameID> onCompleted = completed.Add;
			var machine = ServiceLocator.Instance.GetService<GameStateMachine>( true );
			ParameterTransition<CompleteMinigameTransition, MinigameID>.AddOnEndEvent( machine, onCompleted );
			try
			{
				for( int i = 0; i < frames && Host.Scene.GameState() != nameof( IdleState ); i++ )
				{
					move();
					EngineLoop.Frame( Host.Scene.FrameTime );
				}
			}
			finally
			{
				ParameterTransition<CompleteMinigameTransition, MinigameID>.RemoveOnEndEvent( machine, onCompleted );
			}
			Assert.Equal( nameof( IdleState ), Host.Scene.GameState() );
			return completed;
		}

		[Fact]
		public void KneadingEveryTargetTappedAsItShowsGivesThreeStars()
		{
			RecipeStep step = StartStep( "PizzaDough" );
			var device = new Host.Device( TextWriter.Null );

			List<MinigameID> completed = PlayUntilIdle( () =>
			{
				foreach( KneadTarget2D target in Object.FindObjectsOfType<KneadTarget2D>() )
					if( target.IsShowing ) device.Execute( "tap " + Host.SceneBuilder.Path( target.gameObject ) );
			} );

			Assert.Equal( new[] { step.MinigameID }, completed );
			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( 3, step.MinigameResult.StarCount );
			Assert.Equal( 100f, step.MinigameResult.Score );
		}

		/// <summary>
		/// A time-based game whose finger moves stay off its equipment (they reach no collider within the game's reach):
		/// nothing counts, the clock runs out and the step is completed with no stars.
		/// </summary>
		static void FingerOffTheEquipmentRunsOutTheClock( string product, string window, string move )
		{
			RecipeStep step = StartStep( product );
			var device = new Host.Device( TextWriter.Null );
			string touch = "UI/" + window + "/touchController";

			List<MinigameID> completed = PlayUntilIdle( () =>
			{
				if( Host.SceneBuilder.Find( touch ).activeInHierarchy ) device.Execute( "drag " + touch + " " + move );
			} );

			Assert.Equal( new[] { step.MinigameID }, completed );
			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( 0, step.MinigameResult.StarCount );
			Assert.Equal( 0f, step.MinigameResult.Score );
		}

		[Fact]
		public void StrainingSwungOffTheColanderRunsOutTheClockWithNoStars()
		{
			FingerOffTheEquipmentRunsOutTheClock( "StrainedTomato", "Straining", "300 0" );
		}

		[Fact]
		public void WhiskingStirredOffTheBowlRunsOutTheClockWithNoStars()
		{
			FingerOffTheEquipmentRunsOutTheClock( "PancakeBatter", "Whisking", "60 60" );
		}

		[Fact]
		public void PastaMakingCrankedOffTheMachineRunsOutTheClockWithNoStars()
		{
			FingerOffTheEquipmentRunsOutTheClock( "FreshPasta", "PastaMaking", "0 -200" );
		}
	}
}
