using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Bowls;
using Pelsara.Jalribex.Gameplay.Minigames.Peeling;
using Pelsara.Jalribex.Gameplay.Minigames.Rolling;
using Pelsara.Jalribex.Gameplay.Minigames.Slicing;
using Pelsara.Jalribex.Gameplay.Minigames.Wrapping;
using Pelsara.Jalribex.Gameplay.Products.Ingredients;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// The swipe minigames played on the booted game: MinigameService.Play of a recipe step, the player's swipes
	/// delivered to the window's touch surface as the EventSystem does, until the result reaches the recipe step.
	/// </summary>
	[Collection( "Engine" )]
	public class ActiveMinigameRunTests : System.IDisposable
	{
		readonly System.Text.StringBuilder problems = new System.Text.StringBuilder();
		readonly RecipeController recipe = new RecipeController();

		public ActiveMinigameRunTests()
		{
			Jalribex.Tests.Start.TestGame.BootPastTutorial();
			Application.logMessageReceived += OnLog;
		}

		public void Dispose()
		{
			Application.logMessageReceived -= OnLog;
		}

		void OnLog( string text, string trace, LogType type )
		{
			// The minigames' own errors (the kitchen's other windows are not part of the job).
			if( type != LogType.Log && type != LogType.Warning && ( text + trace ).Contains( "Minigame" ) ) problems.AppendLine( type + " " + text + " " + trace );
		}

		/// <summary>A prefab of the product's visual, as its asset reference loads it.</summary>
		static GameObject Visual( string name, params System.Type[] components )
		{
			var prefab = new GameObject( name );
			Resources.Register( "Test/" + name, prefab );
			foreach( var type in components ) prefab.AddComponent( type );
			return prefab;
		}

		/// <summary>A product visual whose default clip the minigame scrubs as the player's swipes advance it.</summary>
		static GameObject AnimatedVisual( string name, System.Type steps )
		{
			var visual = Visual( name, typeof( Animation ), steps );
			visual.GetComponent<Animation>().clip = new AnimationClip { name = name + "Clip", length = 1f };
			return visual;
		}

		static ResourcePooledGameObject Loaded( GameObject prefab )
		{
			return new ResourcePooledGameObject().Set( "cachedObject", prefab );
		}

		/// <summary>The product of the minigame, its input visual given.</summary>
		static T Product<T>( GameObject visual ) where T : SingleInputProduct
		{
			return ScriptableObject.CreateInstance<T>().Set( "overrideInputVisual", Loaded( visual ) );
		}

		/// <summary>A recipe whose first step makes the product; a second step keeps the recipe running.</summary>
		RecipeStep Step<T>( T product ) where T : MinigameProduct
		{
			var step = new RecipeStep( recipe, product );
			step.SetState( RecipeStepState.Ready );
			var next = new RecipeStep( recipe, ScriptableObject.CreateInstance<T>() );
			next.SetState( RecipeStepState.Ready );
			recipe.Set( "recipe", ScriptableObject.CreateInstance<Recipe>().Set( "displayNameLocalizationKey", "RECIPE_TEST" ) )
				.Set( "recipeSteps", new List<RecipeStep> { step, next } );
			return step;
		}

		static bool Active( string path )
		{
			GameObject target = Host.SceneBuilder.Find( path );
			return target != null && target.activeInHierarchy;
		}

		/// <summary>Swipes the way given on the touch surface, half a second apart, until the minigame is over.</summary>
		static bool SwipeUntilDone( MinigameService minigames, string surface, string way )
		{
			var device = new Host.Device( TextWriter.Null );
			for( int i = 0; i < 200 && minigames.IsInMinigame; i++ )
			{
				if( Active( surface ) ) device.Execute( "swipe " + surface + " " + way );
				device.Execute( "wait 0.1" );
			}
			return !minigames.IsInMinigame;
		}

		/// <summary>
		/// A player following the arrows: each arrow the screen shows gets a drag of 200 pixels its way (or the opposite
		/// way, against) on the touch surface (up is 0 degrees, counter-clockwise), until the minigame is over.
		/// </summary>
		static bool FollowArrows( MinigameService minigames, string surface, bool against = false )
		{
			var device = new Host.Device( TextWriter.Null );
			GameObject ui = Host.SceneBuilder.Find( "UI" );
			for( int i = 0; i < 2000 && minigames.IsInMinigame; i++ )
			{
				SwipeArrowGUI arrow = ui.GetComponentInChildren<SwipeArrowGUI>();
				if( arrow != null && Active( surface ) )
				{
					float angle = ( arrow.transform.localEulerAngles.z + ( against ? 180f : 0f ) ) * Mathf.Deg2Rad;
					device.Execute( string.Format( CultureInfo.InvariantCulture, "drag {0} {1} {2}", surface, -Mathf.Sin( angle ) * 200f, Mathf.Cos( angle ) * 200f ) );
				}
				device.Execute( "frames 3" );
			}
			return !minigames.IsInMinigame;
		}

		/// <summary>
		/// Plays the step from MinigameService.Play, for a player past the tutorial: the player's input ends it at once,
		/// the state machine back in Idle and the step completed with its result.
		/// </summary>
		void Play( RecipeStep step, System.Func<MinigameService, bool> player, float score, int stars = 3 )
		{
			var minigames = ServiceLocator.Instance.GetService<MinigameService>();
			var machine = ServiceLocator.Instance.GetService<GameStateMachine>();
			minigames.Play( recipe, step );
			Assert.IsType<InMinigameState>( machine.CurrentState );

			Assert.True( player( minigames ), problems.ToString() );
			Assert.IsType<IdleState>( machine.CurrentState );
			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( stars, step.MinigameResult.StarCount );
			Assert.Equal( score, step.MinigameResult.Score, 3 );
			Assert.Equal( "", problems.ToString() );
		}

		/// <summary>An apple cut in three slices, its pieces falling in a bowl.</summary>
		static SlicedProduct SlicedApple()
		{
			var apple = Visual( "Apple", typeof( Sliceable ) );
			var slices = new List<SliceStep>();
			for( int i = 0; i < 3; i++ )
			{
				var slice = new GameObject( "Slice" + i, typeof( MeshRenderer ) );
				slice.transform.SetParent( apple.transform, false );
				slice.GetComponent<MeshRenderer>().sharedMaterial = new Material( Shader.Find( "Sliceable" ) );
				slices.Add( slice.AddComponent<SliceStep>().Set( "slicePosition", 0.25f * ( i + 1 ) ).Set( "knifeSliceTransform", slice.transform ) );
			}
			apple.GetComponent<Sliceable>().Set( "steps", slices );
			var bowl = Visual( "AppleBowl", typeof( IngredientBowl ) );
			bowl.GetComponent<IngredientBowl>().Set( "piecePrefab", Visual( "ApplePiece" ) );
			return Product<SlicedProduct>( apple ).Set( "bowlPrefab", Loaded( bowl ) ).Set( "slicedEffectOverride", new ResourcePooledGameObject() );
		}

		[Fact]
		public void SlicingCutsEachProductOnASwipeDownAndGivesTheStepItsStars()
		{
			Play( Step( SlicedApple() ), minigames => SwipeUntilDone( minigames, "UI/Slicing/touchController", "down" ), 52.25f, 1 );
		}

		[Fact]
		public void PeelingTakesASwipeAlongEachArrowPerPeelStepAndGivesTheStepItsStars()
		{
			var potato = AnimatedVisual( "Potato", typeof( PeelSteps ) );
			potato.GetComponent<PeelSteps>().Set( "steps", new List<PeelSteps.PeelStep> {
				new PeelSteps.PeelStep { swipeArrowDirection = SwipeArrowDirection.Down, angle = 30 },
				new PeelSteps.PeelStep { swipeArrowDirection = SwipeArrowDirection.Left } } );

			Play( Step( Product<PeeledProduct>( potato ) ), minigames => FollowArrows( minigames, "UI/Peeling/arrowController/touchController" ), 100f );
		}

		[Fact]
		public void WrappingTakesASwipeAlongEachArrowOfTheWrapStepsAndGivesTheStepItsStars()
		{
			var roll = AnimatedVisual( "SpringRoll", typeof( WrapSteps ) );
			roll.GetComponent<WrapSteps>().Set( "swipeDirections", new List<SwipeArrowDirection> { SwipeArrowDirection.Up, SwipeArrowDirection.Right, SwipeArrowDirection.DownLeft } );

			Play( Step( Product<WrappedProduct>( roll ) ), minigames => FollowArrows( minigames, "UI/Wrapping/arrowController/touchController" ), 100f );
		}

		[Fact]
		public void RollingFlattensTheDoughOnASwipeAlongEachArrowAndGivesTheStepItsStars()
		{
			var rolled = Product<RolledProduct>( Visual( "Dough", typeof( RollableDough ) ) ).Set( "input", Resources.Load<Ingredient>( "Enums/Ingredients/Flour" ) );

			Play( Step( rolled ), minigames => FollowArrows( minigames, "UI/Rolling/arrowController/touchController" ), 96f );
		}

		/// <summary>
		/// After the tutorial (the game's own call as its last step is played) the clock counts: played with input that
		/// is no action, the game ends when the clock runs out, with no stars for the step.
		/// </summary>
		void PlayUntilTheClockRunsOut( RecipeStep step, System.Func<MinigameService, bool> player )
		{
			TutorialSystem.Instance.SetPlayedTutorial( TutorialID.Values[TutorialID.Values.Count - 1] );
			var minigames = ServiceLocator.Instance.GetService<MinigameService>();
			minigames.Play( recipe, step );
			Assert.True( player( minigames ), problems.ToString() );
			Assert.IsType<IdleState>( ServiceLocator.Instance.GetService<GameStateMachine>().CurrentState );
			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( 0, step.MinigameResult.StarCount );
			Assert.Equal( 0f, step.MinigameResult.Score );
			Assert.Equal( "", problems.ToString() );
		}

		[Fact]
		public void SlicingTakesNoCutFromASwipeUpAndEndsWithNoStarsWhenTheClockRunsOut()
		{
			PlayUntilTheClockRunsOut( Step( SlicedApple() ), minigames => SwipeUntilDone( minigames, "UI/Slicing/touchController", "up" ) );
		}

		[Fact]
		public void WrappingScoresNoSwipeAgainstTheArrowAndEndsWithNoStarsWhenTheClockRunsOut()
		{
			var roll = AnimatedVisual( "SpringRoll", typeof( WrapSteps ) );
			roll.GetComponent<WrapSteps>().Set( "swipeDirections", new List<SwipeArrowDirection> { SwipeArrowDirection.Up, SwipeArrowDirection.Left } );

			PlayUntilTheClockRunsOut( Step( Product<WrappedProduct>( roll ) ), minigames => FollowArrows( minigames, "UI/Wrapping/arrowController/touchController", against: true ) );
		}
	}
}
