using System.Collections.Generic;
using System.IO;
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Kitchen.Fridge;
using Pelsara.Jalribex.Gameplay.Kitchen.Oven;
using Pelsara.Jalribex.Gameplay.Kitchen.Stove;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Baking;
using Pelsara.Jalribex.Gameplay.Minigames.Blending;
using Pelsara.Jalribex.Gameplay.Minigames.Boiling;
using Pelsara.Jalribex.Gameplay.Minigames.Mixing;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Gameplay.Minigames.Processing;
using Pelsara.Jalribex.Gameplay.Minigames.Refrigerating;
using Pelsara.Jalribex.Gameplay.Minigames.Resting;
using Pelsara.Jalribex.Gameplay.Minigames.Visuals;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.StateMachine.Game;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// Passive minigames played on the booted game from MinigameService.Play: the first play starts the step's timer
	/// and suspends, the play after the timer is done ends with the full result. The kitchen devices wait for their
	/// power button, tapped as the EventSystem delivers it.
	/// </summary>
	[Collection( "Engine" )]
	public class PassiveMinigameRunTests : System.IDisposable
	{
		readonly System.Text.StringBuilder problems = new System.Text.StringBuilder();
		readonly RecipeController recipe = new RecipeController();
		readonly MinigameService minigames;
		readonly GameStateMachine machine;

		public PassiveMinigameRunTests()
		{
			Jalribex.Tests.Start.TestGame.Boot();
			Application.logMessageReceived += OnLog;
			minigames = ServiceLocator.Instance.GetService<MinigameService>();
			machine = ServiceLocator.Instance.GetService<GameStateMachine>();
		}

		public void Dispose()
		{
			Application.logMessageReceived -= OnLog;
		}

		void OnLog( string text, string trace, LogType type )
		{
			// The minigames' and the kitchen devices' own errors (the kitchen's other windows are not part of the job).
			bool ours = ( text + trace ).Contains( "Minigame" ) || ( text + trace ).Contains( "Gameplay.Kitchen" );
			if( type != LogType.Log && type != LogType.Warning && ours ) problems.AppendLine( type + " " + text + " " + trace );
		}

		/// <summary>A pooled visual, loaded as the product's prefab reference would be.</summary>
		static ResourcePooledGameObject Visual( GameObject prefab )
		{
			return new ResourcePooledGameObject().Set( "cachedObject", prefab );
		}

		static GameObject Prefab( string name )
		{
			var prefab = new GameObject( name );
			Resources.Register( "Test/" + name, prefab );
			return prefab;
		}

		static T Child<T>( GameObject parent, string name ) where T : Component
		{
			var child = new GameObject( name, typeof( RectTransform ) );
			child.transform.SetParent( parent.transform, false );
			return child.AddComponent<T>();
		}

		/// <summary>
		/// A step of the recipe making the product, Ready, with a timer row of the given seconds in the game config (a bonus of 20
		/// collected within 5 s of its end, of 10 within 20 s);
		/// a second step keeps the recipe running.
		/// </summary>
		RecipeStep Step<T>( T product, int passiveSeconds = 0 ) where T : MinigameProduct
		{
			var recipeAsset = ScriptableObject.CreateInstance<Recipe>().Set( "displayNameLocalizationKey", "RECIPE_TEST" );
			recipeAsset.name = "TestRecipe";
			product.name = typeof( T ).Name;
			product.Recipe = recipeAsset.DisplayNameLocalizationKey;
			var step = new RecipeStep( recipe, product );
			step.SetState( RecipeStepState.Ready );
			var next = new RecipeStep( recipe, ScriptableObject.CreateInstance<T>() );
			next.SetState( RecipeStepState.Ready );
			recipe.Set( "recipe", recipeAsset ).Set( "recipeSteps", new List<RecipeStep> { step, next } );

			var config = ServiceLocator.Instance.GetService<GameConfigService>();
			var rows = new List<PassiveTimersRecord> { new PassiveTimersRecord().Set( "timerID", product.GetPassiveTimerID() ).Set( "duration", passiveSeconds ).Set( "score", 100f )
				.Set( "bonusAScore", 20f ).Set( "bonusADuration", 5f ).Set( "bonusBScore", 10f ).Set( "bonusBDuration", 20f ) };
			var sheet = Resources.Load<PassiveTimersSheet>( "Sheets/PassiveTimersSheet" );
			for( int i = 0; i < sheet.Count; i++ ) rows.Add( sheet[i] );
			config.Set( "passiveTimersSheet", ScriptableObject.CreateInstance<PassiveTimersSheet>().Set( "records", rows ) );
			return step;
		}

		static bool RunUntil( System.Func<bool> done, int frames = 2000 )
		{
			for( int i = 0; i < frames && !done(); i++ ) EngineLoop.Frame( Host.Scene.FrameTime );
			return done();
		}

		/// <summary>Waits until the device's power button takes input, then the player taps it.</summary>
		static bool TapWhenOffered( string path )
		{
			var button = Host.SceneBuilder.Find( path ).GetComponent<PowerButton>();
			if( !RunUntil( () => button.AcceptInput ) ) return false;
			new Host.Device( TextWriter.Null ).Execute( "tap " + path );
			return true;
		}

		/// <summary>
		/// The first play starts the step's timer and suspends (back in Idle, the step in progress); the second, once the
		/// timer is done, completes the step with three stars and the first bonus. A device's power button is tapped in each.
		/// </summary>
		void PlayTwice( RecipeStep step, string powerButton = null )
		{
			minigames.Play( recipe, step );
			Assert.IsType<InMinigameState>( machine.CurrentState );
			if( powerButton != null ) Assert.True( TapWhenOffered( powerButton ), problems.ToString() );
			Assert.True( RunUntil( () => !minigames.IsInMinigame ), problems.ToString() );
			Assert.IsType<IdleState>( machine.CurrentState );
			Assert.Equal( RecipeStepState.InProgress, step.State );
			Assert.NotNull( step.ProgressTimer );

			// The timer row lasts 0 s: the timer is done when the player comes back.
			Assert.True( step.IsTimerComplete );
			minigames.Play( recipe, step );
			if( powerButton != null ) Assert.True( TapWhenOffered( powerButton ), problems.ToString() );
			Assert.True( RunUntil( () => !minigames.IsInMinigame ), problems.ToString() );

			Assert.IsType<IdleState>( machine.CurrentState );
			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( 3, step.MinigameResult.StarCount );
			Assert.Equal( 120f, step.MinigameResult.Score );
			Assert.Equal( "", problems.ToString() );
		}

		static T Kitchen<T>( string name ) where T : Component
		{
			return Host.SceneBuilder.Find( "Game/Kitchen/" + name ).GetComponent<T>();
		}

		[Fact]
		public void RestingMovesTheDishInSuspendsAndEndsWithThreeStarsOnceTheTimerIsDone()
		{
			var rested = ScriptableObject.CreateInstance<RestedProduct>().Set( "overrideInputVisual", Visual( Prefab( "Dough" ) ) );

			PlayTwice( Step( rested ) );
		}

		[Fact]
		public void ADishCollectedLateScoresLessThanOneCollectedAtOnce()
		{
			var rested = ScriptableObject.CreateInstance<RestedProduct>().Set( "overrideInputVisual", Visual( Prefab( "Dough" ) ) );
			RecipeStep step = Step( rested );
			minigames.Play( recipe, step );
			Assert.True( RunUntil( () => !minigames.IsInMinigame ), problems.ToString() );

			// The timer ended 30 s ago: past both bonuses.
			step.ProgressTimer.SetRemainingTime( -30 );
			PlayTwiceSecondHalf( step, stars: 1 );
			Assert.Equal( 100f, step.MinigameResult.Score );
		}

		[Fact]
		public void RefrigeratingPutsTheDishOnAFreeTraySuspendsAndTakesItOutCooledOnceTheTimerIsDone()
		{
			var fridge = Kitchen<Fridge>( "Fridge" );
			var chilled = ScriptableObject.CreateInstance<RefrigeratedProduct>()
				.Set( "overrideInputVisual", Visual( Prefab( "Cream" ) ) ).Set( "prefab", Visual( Prefab( "ChilledCream" ) ) );
			RecipeStep step = Step( chilled );

			minigames.Play( recipe, step );
			Assert.True( RunUntil( () => !minigames.IsInMinigame ) );
			Assert.False( fridge.IsTrayAvailable );
			PlayTwiceSecondHalf( step );
			Assert.True( fridge.IsTrayAvailable );
		}

		/// <summary>The second play of PlayTwice (the stars expected), for a test that looks at its device between the two.</summary>
		void PlayTwiceSecondHalf( RecipeStep step, string powerButton = null, int stars = 3 )
		{
			Assert.Equal( RecipeStepState.InProgress, step.State );
			minigames.Play( recipe, step );
			if( powerButton != null ) Assert.True( TapWhenOffered( powerButton ), problems.ToString() );
			Assert.True( RunUntil( () => !minigames.IsInMinigame ), problems.ToString() );
			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( stars, step.MinigameResult.StarCount );
			Assert.Equal( "", problems.ToString() );
		}

		[Fact]
		public void BakingSlidesTheDishInWaitsForThePowerButtonAndTakesItOutBakedOnceTurnedOff()
		{
			var oven = Kitchen<Oven>( "Oven" );
			var baked = ScriptableObject.CreateInstance<BakedProduct>()
				.Set( "overrideInputVisual", Visual( Prefab( "Dough" ) ) ).Set( "prefab", Visual( Prefab( "Bread" ) ) );
			RecipeStep step = Step( baked );

			minigames.Play( recipe, step );
			Assert.True( TapWhenOffered( "Game/Kitchen/Oven/PowerButton" ), problems.ToString() );
			Assert.True( RunUntil( () => !minigames.IsInMinigame ) );
			Assert.False( oven.IsTrayAvailable );
			PlayTwiceSecondHalf( step, "Game/Kitchen/Oven/PowerButton" );
			Assert.True( oven.IsTrayAvailable );
			Assert.Equal( EquipmentState.TurnedOff, oven.EquipmentSlot.State );
		}

		[Fact]
		public void BoilingPutsThePanOnAFreeBurnerWhenTurnedOnAndTakesItOffOnceTurnedOff()
		{
			// The pan a boiled product plays in: its composition controller over the pan visual with its liquid.
			var pan = Prefab( "Pan" );
			var liquid = Child<MeshRenderer>( pan, "Liquid" );
			liquid.sharedMaterial = new Material( Shader.Find( "Standard" ) );
			pan.AddComponent<LiquidContainerController>().Set( "liquidContentRenderer", liquid ).Set( "liquidContentTransform", liquid.transform )
				.ColliderPlane = Child<MeshCollider>( pan, "Plane" );
			pan.AddComponent<PanVisuals>().Set( "pan", liquid.gameObject );
			var animation = Prefab( "PanAnimation" );
			animation.AddComponent<PanCompositionController>().Set( "panPrefab", pan ).Set( "liquidMaterial", new Material( Shader.Find( "Standard" ) ) );
			var boiled = ScriptableObject.CreateInstance<BoiledProduct>().Set( "animationPrefab", Visual( animation ) );
			var stove = Kitchen<Stove>( "Stove" );
			RecipeStep step = Step( boiled );

			minigames.Play( recipe, step );
			Assert.True( TapWhenOffered( "Game/Kitchen/Stove/Burner/PowerButton" ), problems.ToString() );
			Assert.True( RunUntil( () => !minigames.IsInMinigame ) );
			Assert.False( stove.IsBurnerAvailable );
			PlayTwiceSecondHalf( step, "Game/Kitchen/Stove/Burner/PowerButton" );
			Assert.True( stove.IsBurnerAvailable );
		}

		/// <summary>A device game's product: its composition animation, a prefab of the pool.</summary>
		static T DeviceProduct<T, TComposition>() where T : MinigameProduct where TComposition : Component
		{
			var animation = Prefab( typeof( TComposition ).Name );
			var composition = animation.AddComponent<TComposition>();
			if( composition is ProcessingCompositionControllerBase ) composition.Set( "processedMaterial", new Material( Shader.Find( "Standard" ) ) );
			return ScriptableObject.CreateInstance<T>().Set( "animationPrefab", Visual( animation ) );
		}

		[Fact]
		public void ProcessingFillsTheProcessorRunsItOnTheTimerAndEndsOnceTurnedOff()
		{
			PlayTwice( Step( DeviceProduct<ProcessedProduct, ProcessingCompositionController>() ), "Game/Kitchen/Processor/PowerButton" );
			Assert.Equal( EquipmentState.TurnedOff, Kitchen<Processor>( "Processor" ).EquipmentSlot.State );
		}

		[Fact]
		public void MixingFillsTheMixerRunsItOnTheTimerAndEndsOnceTurnedOff()
		{
			PlayTwice( Step( DeviceProduct<MixedProduct, MixingCompositionController>() ), "Game/Kitchen/Mixer/PowerButton" );
			Assert.Equal( EquipmentState.TurnedOff, Kitchen<Mixer>( "Mixer" ).EquipmentSlot.State );
			// Turned off, the mixer leaves its running flag for its stop flag.
			Animator animator = Kitchen<Animator>( "Mixer" );
			Assert.False( animator.GetBool( "Start" ) );
			Assert.True( animator.GetBool( "Stop" ) );
		}
	}
}
