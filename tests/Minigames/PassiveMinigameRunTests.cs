using Jalribex.Tests.Gameplay;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Resting;
using Pelsara.Jalribex.Gameplay.Minigames.UI;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// Passive minigames played from MinigameService.Play: the first play starts the step's timer
	/// and suspends, the play after the timer is done ends with the full result.
	/// </summary>
	[Collection( "Engine" )]
	public class PassiveMinigameRunTests
	{
		private static PassiveTimerGUI PassiveTimer( Component window )
		{
			PassiveTimerGUI timer = MinigameScene.Child<PassiveTimerGUI>( window, "PassiveTimer" );
			PersistentTimerGUI timerGUI = MinigameScene.Child<PersistentTimerGUI>( timer, "Timer" );
			timerGUI.Set( "label", MinigameScene.Child<Text>( timerGUI, "Label" ) ).Set( "progressImage", MinigameScene.Child<Image>( timerGUI, "Progress" ) );
			return timer.Set( "timerGUI", timerGUI );
		}

		/// <summary>
		/// A pooled visual, loaded as the product's prefab reference would be.
		/// </summary>
		private static ResourcePooledGameObject Visual( string name )
		{
			var prefab = new GameObject( name );
			return new ResourcePooledGameObject().Set( "cachedObject", prefab );
		}

		[Fact]
		public void RestingMovesTheDishInSuspendsAndEndsWithThreeStarsOnceTheTimerIsDone()
		{
			using var scene = new MinigameScene();
			MinigameScene.Location( LocationID.RestingLocationIDs.DishSpawn );
			MinigameScene.Location( LocationID.RestingLocationIDs.DishTarget );
			var windowSpot = new GameObject( "KitchenWindow" );
			windowSpot.SetActive( false );
			windowSpot.AddComponent<Animator>();
			windowSpot.AddComponent<KitchenEnvironmentWindow>().Set( "locationID", LocationID.RestingLocationIDs.KitchenWindow );
			windowSpot.SetActive( true );

			Resting resting = scene.AddMinigame<Resting>( "Resting" );
			resting.Set( "passiveTimer", PassiveTimer( resting ) );
			var rested = ScriptableObject.CreateInstance<RestedProduct>();
			rested.name = "RestedDough";
			rested.Set( "overrideInputVisual", Visual( "Dough" ) );
			RecipeStep step = scene.AddStep( rested, 0 );
			scene.AddStep( ScriptableObject.CreateInstance<RestedProduct>() );
			MinigameService minigames = scene.Start( resting );

			minigames.Play( scene.Recipe, step );
			Assert.IsType<InMinigameState>( scene.Machine.CurrentState );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );
			Assert.IsType<IdleState>( scene.Machine.CurrentState );
			Assert.Equal( RecipeStepState.InProgress, step.State );
			Assert.NotNull( step.ProgressTimer );

			// The timer row lasts 0 s: the timer is done when the player comes back.
			Assert.True( step.IsTimerComplete );
			minigames.Play( scene.Recipe, step );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );

			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( 3, step.MinigameResult.StarCount );
			Assert.Equal( 100f, step.MinigameResult.Score );
			Assert.Equal( "", scene.Problems.ToString() );
		}
	}
}
