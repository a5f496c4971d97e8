using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Kneading;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.StateMachine;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Jalribex.Tutorial;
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
		static RecipeStep StartStep( string product, System.Action<MinigameID> beforeStart = null )
		{
			Start.TestGame.Boot();
			var recipe = new RecipeController();
			recipe.LoadData( new RecipeControllerData { recipe = Recipe.Values.First( r => r.name == "PizzaMargherita" ), id = "pizza" } );
			var step = new RecipeStep( recipe, Resources.Load<MinigameProduct>( "Gameplay/Products/" + product ) );
			recipe.Set( "recipeSteps", new List<RecipeStep> { step } );
			step.SetState( RecipeStepState.Ready );
			beforeStart?.Invoke( step.MinigameID );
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
		/// A time-based game played at its station by a player past the tutorial (as TutorialSystem marks it; the clock
		/// runs at its own pace): the camera taken to the close-up its button names (as the navigation does when the
		/// station is tapped), then the finger pressed on the game's touch controller in the screen's
		/// middle, over the equipment, and moved through the offsets given (pixels from the press) until the game is over.
		/// </summary>
		static RecipeStep PlayAtTheStation( string product, string window, IEnumerable<Vector2> path )
		{
			RecipeStep step = StartStep( product, id =>
			{
				foreach( TutorialID tutorial in TutorialID.Values ) TutorialSystem.Instance.SetPlayedTutorial( tutorial );
				TutorialID.Step1.Tutorial.Cancel();
				var camera = ServiceLocator.Instance.GetService<CameraController>( true );
				camera.MoveToCameraPosition( id.EnvironmentButtonID.Button.CameraPosition );
				while( camera.IsMoving ) EngineLoop.Frame( Host.Scene.FrameTime );
			} );
			var device = new Host.Device( TextWriter.Null );
			string touch = "UI/" + window + "/touchController";
			string drag = "drag " + touch + string.Concat( path.Select( p => System.FormattableString.Invariant( $" {p.x} {p.y}" ) ) );

			List<MinigameID> completed = PlayUntilIdle( () =>
			{
				if( Host.SceneBuilder.Find( touch ).activeInHierarchy ) device.Execute( drag );
			} );

			Assert.Equal( new[] { step.MinigameID }, completed );
			Assert.Equal( RecipeStepState.Completed, step.State );
			return step;
		}

		/// <summary>A finger going round the press point: three corners a turn, counter-clockwise on the screen.</summary>
		static IEnumerable<Vector2> Turns( int turns, float radius )
		{
			yield return new Vector2( radius, 0f );
			for( int corner = 1; corner <= 3 * turns; corner++ )
				yield return new Vector2( Mathf.Cos( corner * 120f * Mathf.Deg2Rad ), Mathf.Sin( corner * 120f * Mathf.Deg2Rad ) ) * radius;
		}

		[Fact]
		public void StrainingTheColanderSwungFromSideToSideGivesThreeStars()
		{
			RecipeStep step = PlayAtTheStation( "StrainedTomato", "Straining", Enumerable.Range( 0, 12 ).Select( i => new Vector2( i % 2 == 0 ? 60f : -60f, 0f ) ) );

			Assert.Equal( 3, step.MinigameResult.StarCount );
		}

		/// <summary>The finger takes six frames to each corner: the twenty rounds the sheet asks for take twelve seconds, one star's time.</summary>
		[Fact]
		public void WhiskingTheBatterStirredRoundTheBowlTwentyTimesGivesAStar()
		{
			RecipeStep step = PlayAtTheStation( "PancakeBatter", "Whisking", Turns( 22, 30f ) );

			Assert.Equal( 1, step.MinigameResult.StarCount );
		}

		[Fact]
		public void PastaMakingTheCrankTurnedForwardGivesThreeStars()
		{
			RecipeStep step = PlayAtTheStation( "FreshPasta", "PastaMaking", Turns( 12, 40f ) );

			Assert.Equal( 3, step.MinigameResult.StarCount );
		}

		/// <summary>
		/// Turned the other way the crank makes no pasta: the clock runs out, the step is completed with no stars and the
		/// machine still shows its strips done (EndGame's time-out branch).
		/// </summary>
		[Fact]
		public void PastaMakingTheCrankTurnedBackwardRunsOutTheClockWithNoStars()
		{
			RecipeStep step = PlayAtTheStation( "FreshPasta", "PastaMaking", Turns( 12, 40f ).Select( p => new Vector2( p.x, -p.y ) ) );

			Assert.Equal( 0, step.MinigameResult.StarCount );
			Assert.Equal( 0f, step.MinigameResult.Score );
			Assert.Equal( 1f, Host.SceneBuilder.Find( "Game/Kitchen/PastaMachine/pastaStripsRenderer" ).GetComponent<Renderer>().material.GetFloat( "_Fade" ) );
		}
	}
}
