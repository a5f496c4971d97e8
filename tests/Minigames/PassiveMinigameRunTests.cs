using Jalribex.Tests.Gameplay;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Kitchen.Fridge;
using Pelsara.Jalribex.Gameplay.Kitchen.Oven;
using Pelsara.Jalribex.Gameplay.Kitchen.Stove;
using Pelsara.Jalribex.Gameplay.Minigames.Baking;
using Pelsara.Jalribex.Gameplay.Minigames.Boiling;
using Pelsara.Jalribex.Gameplay.Minigames.Blending;
using Pelsara.Jalribex.Gameplay.Minigames.Mixing;
using Pelsara.Jalribex.Gameplay.Minigames.Processing;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.UI.Environment;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Gameplay.Minigames.Visuals;
using Pelsara.Jalribex.Locations.Minigames.Boiling;
using Pelsara.Framework.ResourceAssets.Types;
using System.Collections.Generic;
using Pelsara.Jalribex.Locations.Minigames.Baking;
using Pelsara.Jalribex.Gameplay.Minigames.Refrigerating;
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
			resting.Set( "passiveTimer", MinigameScene.PassiveTimer( resting ) );
			var rested = ScriptableObject.CreateInstance<RestedProduct>();
			rested.name = "RestedDough";
			rested.Set( "overrideInputVisual", MinigameScene.Visual( "Dough" ) );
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

		[Fact]
		public void RefrigeratingPutsTheDishOnAFreeTraySuspendsAndTakesItOutCooledOnceTheTimerIsDone()
		{
			using var scene = new MinigameScene();
			MinigameScene.Location( LocationID.RefrigeratingLocationIDs.FridgeProductSpawn );
			var fridgeObject = new GameObject( "Fridge" );
			fridgeObject.SetActive( false );
			var tray = MinigameScene.Child<TrayBase>( fridgeObject.transform, "Tray" );
			tray.PlacementTarget = tray.transform;
			var fridge = fridgeObject.AddComponent<Fridge>().Set( "trays", new[] { tray } );
			fridge.EquipmentAnimator = fridgeObject.AddComponent<Animator>();
			fridgeObject.SetActive( true );

			Refrigerating refrigerating = scene.AddMinigame<Refrigerating>( "Refrigerating" );
			refrigerating.Set( "passiveTimer", MinigameScene.PassiveTimer( refrigerating ) );
			var chilled = ScriptableObject.CreateInstance<RefrigeratedProduct>();
			chilled.name = "ChilledCream";
			chilled.Set( "overrideInputVisual", MinigameScene.Visual( "Cream" ) ).Set( "prefab", MinigameScene.Visual( "ChilledCream" ) );
			RecipeStep step = scene.AddStep( chilled, 0 );
			scene.AddStep( ScriptableObject.CreateInstance<RefrigeratedProduct>() );
			MinigameService minigames = scene.Start( refrigerating );

			minigames.Play( scene.Recipe, step );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );
			Assert.Equal( RecipeStepState.InProgress, step.State );
			Assert.False( fridge.IsTrayAvailable );

			minigames.Play( scene.Recipe, step );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );

			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( 3, step.MinigameResult.StarCount );
			Assert.True( fridge.IsTrayAvailable );
			Assert.Equal( "", scene.Problems.ToString() );
		}

		[Fact]
		public void BakingSlidesTheDishInWaitsForThePowerButtonAndTakesItOutBakedOnceTurnedOff()
		{
			using var scene = new MinigameScene();
			MinigameScene.Chalk();
			MinigameScene.Location( BakingLocationID.OvenProductSpawn );
			var ovenObject = new GameObject( "Oven" );
			ovenObject.SetActive( false );
			var tray = MinigameScene.Child<OvenTray>( ovenObject.transform, "Tray" );
			tray.PlacementTarget = tray.transform;
			var ovenTimer = MinigameScene.Child<OvenTimer>( ovenObject.transform, "Timer" );
			ovenTimer.Set( "timerText", MinigameScene.Child<Text>( ovenTimer.transform, "Text" ) );
			var oven = ovenObject.AddComponent<Oven>().Set( "trays", new[] { tray } )
				.Set( "doorPivot", new GameObject( "Door" ).transform ).Set( "ovenTimer", ovenTimer );
			PowerButton power = MinigameScene.PowerButton( oven );
			ovenObject.AddComponent<EquipmentSlot>().EquipmentPowerButton = power;
			ovenObject.SetActive( true );

			Baking baking = scene.AddMinigame<Baking>( "Baking" );
			baking.Set( "passiveTimer", MinigameScene.PassiveTimer( baking ) );
			var baked = ScriptableObject.CreateInstance<BakedProduct>();
			baked.name = "BakedBread";
			baked.Set( "overrideInputVisual", MinigameScene.Visual( "Dough" ) ).Set( "prefab", MinigameScene.Visual( "Bread" ) );
			RecipeStep step = scene.AddStep( baked, 0 );
			scene.AddStep( ScriptableObject.CreateInstance<BakedProduct>() );
			MinigameService minigames = scene.Start( baking );

			minigames.Play( scene.Recipe, step );
			Assert.True( MinigameScene.PressWhenOffered( power ) );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );
			Assert.Equal( RecipeStepState.InProgress, step.State );
			Assert.False( oven.IsTrayAvailable );

			minigames.Play( scene.Recipe, step );
			Assert.True( MinigameScene.PressWhenOffered( power ) );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );

			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( 3, step.MinigameResult.StarCount );
			Assert.True( oven.IsTrayAvailable );
			Assert.Equal( EquipmentState.TurnedOff, oven.EquipmentSlot.State );
			Assert.Equal( "", scene.Problems.ToString() );
		}

		/// <summary>
		/// The pan a boiled product plays in: its composition controller over the pan visual with
		/// its liquid, both prefabs of the pool.
		/// </summary>
		private static ResourcePooledGameObject PanAnimation()
		{
			var panPrefab = new GameObject( "Pan" );
			panPrefab.SetActive( false );
			var liquid = MinigameScene.Child<MeshRenderer>( panPrefab.transform, "Liquid" );
			liquid.material = new Material( (Shader)null );
			panPrefab.AddComponent<LiquidContainerController>().Set( "liquidContentRenderer", liquid ).Set( "liquidContentTransform", liquid.transform )
				.ColliderPlane = MinigameScene.Child<MeshCollider>( panPrefab.transform, "Plane" );
			panPrefab.AddComponent<PanVisuals>().Set( "pan", liquid.gameObject );

			var animation = new GameObject( "PanAnimation" );
			animation.SetActive( false );
			animation.AddComponent<PanCompositionController>().Set( "panPrefab", panPrefab ).Set( "liquidMaterial", new Material( (Shader)null ) );
			return new ResourcePooledGameObject().Set( "cachedObject", animation );
		}

		[Fact]
		public void BoilingPutsThePanOnAFreeBurnerWhenTurnedOnAndTakesItOffOnceTurnedOff()
		{
			using var scene = new MinigameScene();
			MinigameScene.Chalk();
			MinigameScene.Location( BoilingLocationID.StoveDishSpawn );
			var stoveObject = new GameObject( "Stove" );
			stoveObject.SetActive( false );
			var burner = MinigameScene.Child<Burner>( stoveObject.transform, "Burner" );
			burner.Set( "panOrientation", burner.transform ).Set( "burnerFlames", new GameObject( "Flames" ) );
			PowerButton power = MinigameScene.PowerButton( burner );
			burner.EquipmentPowerButton = power;
			var ovenTimer = MinigameScene.Child<OvenTimer>( stoveObject.transform, "Timer" );
			ovenTimer.Set( "timerText", MinigameScene.Child<Text>( ovenTimer.transform, "Text" ) );
			var stove = stoveObject.AddComponent<Stove>().Set( "burners", new List<Burner> { burner } ).Set( "ovenTimer", ovenTimer );
			stoveObject.SetActive( true );

			Boiling boiling = scene.AddMinigame<Boiling>( "Boiling" );
			boiling.Set( "passiveTimer", MinigameScene.PassiveTimer( boiling ) );
			var boiled = ScriptableObject.CreateInstance<BoiledProduct>();
			boiled.name = "BoiledPotatoes";
			boiled.Set( "animationPrefab", PanAnimation() );
			RecipeStep step = scene.AddStep( boiled, 0 );
			scene.AddStep( ScriptableObject.CreateInstance<BoiledProduct>() );
			MinigameService minigames = scene.Start( boiling );

			minigames.Play( scene.Recipe, step );
			Assert.True( MinigameScene.PressWhenOffered( power ) );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );
			Assert.Equal( RecipeStepState.InProgress, step.State );
			Assert.False( stove.IsBurnerAvailable );

			minigames.Play( scene.Recipe, step );
			Assert.True( MinigameScene.PressWhenOffered( power ) );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );

			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( 3, step.MinigameResult.StarCount );
			Assert.True( stove.IsBurnerAvailable );
			Assert.Equal( "", scene.Problems.ToString() );
		}

		/// <summary>
		/// A processing-like device game: the device (with its liquid, lid, blades, power button)
		/// fills, runs on the step's timer after the power button, and stops on the second press.
		/// </summary>
		private static void RunDeviceGame<TDevice, TComposition, TMinigame, TProduct>( EnvironmentButtonID buttonID )
			where TDevice : ProcessorBase where TComposition : ProcessingCompositionControllerBase
			where TMinigame : MinigameController where TProduct : MinigameProduct
		{
			using var scene = new MinigameScene();
			MinigameScene.Chalk();
			var processorObject = new GameObject( typeof( TDevice ).Name );
			processorObject.SetActive( false );
			var liquid = MinigameScene.Child<MeshRenderer>( processorObject.transform, "Liquid" );
			liquid.material = new Material( (Shader)null );
			processorObject.AddComponent<LiquidContainerController>().Set( "liquidContentRenderer", liquid ).Set( "liquidContentTransform", liquid.transform )
				.ColliderPlane = MinigameScene.Child<MeshCollider>( processorObject.transform, "Plane" );
			processorObject.AddComponent<BoxCollider>();
			processorObject.AddComponent<MinigameEnvironmentButton>().Set( "environmentButtonID", buttonID );
			PowerButton power = MinigameScene.PowerButton( processorObject.transform );
			processorObject.AddComponent<EquipmentSlot>().EquipmentPowerButton = power;
			var processed = MinigameScene.Child<MeshRenderer>( processorObject.transform, "Processed" );
			var processor = processorObject.AddComponent<TDevice>()
				.Set( "lidTransform", new GameObject( "Lid" ).transform ).Set( "bladesTransform", new GameObject( "Blades" ).transform )
				.Set( "processedContent", processed.gameObject ).Set( "processedTopJointTransform", new GameObject( "Top" ).transform )
				.Set( "contents", new GameObject( "Contents" ).transform );
			processorObject.SetActive( true );

			var animation = new GameObject( typeof( TComposition ).Name );
			animation.SetActive( false );
			animation.AddComponent<TComposition>().Set( "processedMaterial", new Material( (Shader)null ) );
			TMinigame processing = scene.AddMinigame<TMinigame>( typeof( TMinigame ).Name );
			processing.Set( "passiveTimer", MinigameScene.PassiveTimer( processing ) );
			var chopped = ScriptableObject.CreateInstance<TProduct>();
			chopped.name = typeof( TProduct ).Name;
			chopped.Set( "animationPrefab", new ResourcePooledGameObject().Set( "cachedObject", animation ) );
			RecipeStep step = scene.AddStep( chopped, 0 );
			scene.AddStep( ScriptableObject.CreateInstance<TProduct>() );
			MinigameService minigames = scene.Start( processing );

			PlayTurningOnAndOffTwice( scene, minigames, step, power );
			Assert.Equal( EquipmentState.TurnedOff, processor.EquipmentSlot.State );
			Assert.Equal( "", scene.Problems.ToString() );
		}

		/// <summary>
		/// The first play turns the device on and suspends with the step in progress; the second, once the timer
		/// is done, turns it off and completes the step with three stars.
		/// </summary>
		private static void PlayTurningOnAndOffTwice( MinigameScene scene, MinigameService minigames, RecipeStep step, PowerButton power )
		{
			minigames.Play( scene.Recipe, step );
			Assert.True( MinigameScene.PressWhenOffered( power ), scene.Problems.ToString() );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );
			Assert.Equal( RecipeStepState.InProgress, step.State );

			minigames.Play( scene.Recipe, step );
			Assert.True( MinigameScene.PressWhenOffered( power ), scene.Problems.ToString() );
			Assert.True( MinigameScene.RunUntil( () => !minigames.IsInMinigame ) );

			Assert.Equal( RecipeStepState.Completed, step.State );
			Assert.Equal( 3, step.MinigameResult.StarCount );
		}

		[Fact]
		public void ProcessingFillsTheProcessorRunsItOnTheTimerAndEndsOnceTurnedOff()
		{
			RunDeviceGame<Processor, ProcessingCompositionController, Processing, ProcessedProduct>( EnvironmentButtonID.Processing );
		}

		[Fact]
		public void BlendingFillsTheBlenderRunsItOnTheTimerAndEndsOnceTurnedOff()
		{
			RunDeviceGame<Blender, BlendingCompositionController, Blending, BlendedProduct>( EnvironmentButtonID.Blender );
		}

		[Fact]
		public void MixingFillsTheMixerRunsItOnTheTimerAndEndsOnceTurnedOff()
		{
			using var scene = new MinigameScene();
			MinigameScene.Chalk();
			var mixerObject = new GameObject( "Mixer" );
			mixerObject.SetActive( false );
			var liquid = MinigameScene.Child<MeshRenderer>( mixerObject.transform, "Liquid" );
			liquid.material = new Material( (Shader)null );
			mixerObject.AddComponent<LiquidContainerController>().Set( "liquidContentRenderer", liquid ).Set( "liquidContentTransform", liquid.transform )
				.ColliderPlane = MinigameScene.Child<MeshCollider>( mixerObject.transform, "Plane" );
			mixerObject.AddComponent<BoxCollider>();
			mixerObject.AddComponent<MinigameEnvironmentButton>().Set( "environmentButtonID", EnvironmentButtonID.Mixing );
			PowerButton power = MinigameScene.PowerButton( mixerObject.transform );
			mixerObject.AddComponent<EquipmentSlot>().EquipmentPowerButton = power;
			var mixer = mixerObject.AddComponent<Mixer>().Set( "contents", new GameObject( "Contents" ).transform )
				.Set( "startBool", "Start" ).Set( "stopBool", "Start" ).Set( "stopState", "Stop" );
			mixer.EquipmentAnimator = mixerObject.AddComponent<Animator>();
			mixerObject.SetActive( true );

			var animation = new GameObject( "MixingAnimation" );
			animation.SetActive( false );
			animation.AddComponent<MixingCompositionController>();
			Mixing mixing = scene.AddMinigame<Mixing>( "Mixing" );
			mixing.Set( "passiveTimer", MinigameScene.PassiveTimer( mixing ) );
			var mixed = ScriptableObject.CreateInstance<MixedProduct>();
			mixed.name = "MixedBatter";
			mixed.Set( "animationPrefab", new ResourcePooledGameObject().Set( "cachedObject", animation ) );
			RecipeStep step = scene.AddStep( mixed, 0 );
			scene.AddStep( ScriptableObject.CreateInstance<MixedProduct>() );
			MinigameService minigames = scene.Start( mixing );

			PlayTurningOnAndOffTwice( scene, minigames, step, power );
			Assert.Equal( EquipmentState.TurnedOff, mixer.EquipmentSlot.State );
			Assert.Equal( "", scene.Problems.ToString() );
		}
	}
}
