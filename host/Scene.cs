using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host
{
	/// <summary>
	/// What the main scene file holds, built in code: the camera, the event system, the game root with
	/// GeneralServiceReporter and the services it registers, the kitchen and the tutorial (inactive children it wakes
	/// once the services are registered), the self-registering services, and the UI root with UIServiceReporter, the TouchController, the WindowManager and the windows (woken by Boot once the saved player is loaded).
	/// Scripts whose classes are out of the build are left out and listed in Missing.
	/// </summary>
	public class Scene
	{
		public GameObject Camera, EventSystem, Game, Services, Kitchen, UI;
		public List<string> Missing;

		/// <summary>The services the scene's reporters and self-registering scripts publish, by the type asked for.</summary>
		public static readonly string[] ServiceTypes =
		{
			"Pelsara.Framework.UserData.IUserDataService",
			"Pelsara.Framework.Time.ITimeScaleController",
			"Pelsara.Jalribex.Timers.PersistentTimerService",
			"Pelsara.Jalribex.Backend.Facebook.SaraFacebookService",
			"Pelsara.Jalribex.PlayerData.FriendsService",
			"Pelsara.Jalribex.Gameplay.DinnerParty.DinnerPartyService",
			"Pelsara.Jalribex.GameState.GameStateService",
			"Pelsara.Jalribex.General.Progress.ProgressionService",
			"Pelsara.Jalribex.Notifications.SaraNotificationService",
			"Pelsara.Jalribex.Gameplay.Quests.QuestService",
			"Pelsara.Jalribex.Gameplay.Achievements.AchievementService",
			"Pelsara.Jalribex.GameConfig.GameConfigService",
			"Pelsara.Jalribex.PlayerData.FakePlayers.FakePlayerService",
			"Pelsara.Jalribex.Backend.Daltavik.SpilEventTrackingService",
			"Pelsara.Jalribex.Gameplay.DishInventory.DishInventoryService",
			"Pelsara.Jalribex.StateMachine.Game.GameStateMachine",
			"Pelsara.Jalribex.GameActivities.SaraGameActivitiesService",
			"Pelsara.Jalribex.Backend.IAP.IInAppPurchaseService",
			"Pelsara.Framework.Pooling.IPoolService",
			"Pelsara.Jalribex.Backend.Daltavik.SpilService",
			"Pelsara.Jalribex.ObjectRenderer.IObjectRenderToTextureService",
			"Pelsara.Jalribex.Gameplay.Locations.LocatorService",
			"Pelsara.Jalribex.Gameplay.Minigames.MinigameService",
			"Pelsara.Jalribex.Gameplay.Products.Recipes.RecipeService",
			"Pelsara.Framework.UserInterface.IWindowService",
			"Pelsara.Jalribex.UI.Touch.TouchController",
			"Pelsara.Jalribex.UI.Floaters.FloaterService",
		};

		/// <summary>The services GeneralServiceReporter registers, each on its own child of the game root.</summary>
		static readonly string[] GameServices =
		{
			"Pelsara.Framework.UserData.PlayerPrefsUserDataService",
			"Pelsara.Jalribex.Backend.IAP.UnityIAPService",
			"Pelsara.Framework.Time.TimeScaleController",
			"Pelsara.Jalribex.Timers.PersistentTimerService",
			"Pelsara.Jalribex.Backend.Facebook.SaraFacebookService",
			"Pelsara.Jalribex.PlayerData.FriendsService",
			"Pelsara.Jalribex.GameState.GameStateService",
			"Pelsara.Jalribex.Gameplay.DinnerParty.DinnerPartyService",
			"Pelsara.Jalribex.Notifications.SaraNotificationService",
			"Pelsara.Jalribex.Gameplay.Quests.QuestService",
			"Pelsara.Jalribex.Gameplay.Achievements.AchievementService",
			"Pelsara.Jalribex.PlayerData.FakePlayers.FakePlayerService",
			"Pelsara.Jalribex.Backend.Daltavik.SpilEventTrackingService",
			"Pelsara.Jalribex.Gameplay.DishInventory.DishInventoryService",
			"Pelsara.Jalribex.General.Progress.ProgressionService",
		};

		/// <summary>The game's windows under the UI root: class, window id, layer.</summary>
		static readonly (string window, Func<WindowID> id, string layer)[] Windows =
		{
			( "Pelsara.Jalribex.UI.Windows.NavigationWindow", () => WindowID.Main.Navigation, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.Home.HomeTabletWindow", () => WindowID.Main.Home, "Default" ),
			( "Pelsara.Jalribex.UI.ChallengeAndQuests.ChallengesTabletWindow", () => WindowID.Main.Challenges, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.DinnerPartyResult.DinnerPartyResultWindow", () => WindowID.Main.DinnerPartyResult, "Default" ),
			( "Pelsara.Jalribex.UI.Achievements.AchievementsTabletWindow", () => WindowID.Main.Achievements, "Default" ),
			( "Pelsara.Jalribex.UI.Quests.QuestsTabletWindow", () => WindowID.Main.Quests, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.FriendsList.FriendsListTabletWindow", () => WindowID.Main.FriendsList, "Default" ),
			( "Pelsara.Jalribex.UI.Blog.BlogTabletWindow", () => WindowID.Main.Blog, "Default" ),
			( "Pelsara.Jalribex.UI.Blog.BlogCreationWindow", () => WindowID.Main.BlogCreation, "Default" ),
			( "Pelsara.Jalribex.UI.Inventory.InventoryWindow", () => WindowID.Main.Inventory, "Default" ),
			( "Pelsara.Jalribex.UI.RecipeResults.RecipeResultsWindow", () => WindowID.Main.RecipeResults, "Default" ),
			( "Pelsara.Jalribex.UI.TableCustomization.TableCustomizationWindow", () => WindowID.Main.TableCustomization, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.Rewards.RewardTabletWindow", () => WindowID.Main.Reward, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.RecipesSelectionWindow", () => WindowID.Main.RecipeSelection, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.RecipeDetail.RecipeDetailsWindow", () => WindowID.Main.RecipeDetails, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.GuestInviteWindow", () => WindowID.Main.GuestInvite, "Default" ),
			( "Pelsara.Jalribex.UI.DishInventory.DishInventoryWindow", () => WindowID.Main.DishInventory, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.CuisinesSelectionWindow", () => WindowID.Main.CuisineSelection, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.CreditsWindow", () => WindowID.Main.Options, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow", () => WindowID.TabletHeader, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderRecipeWindow", () => WindowID.TabletHeaderRecipeDetails, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow", () => WindowID.TabletHeaderRecipeSelection, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow", () => WindowID.TabletHeaderCuisineSelection, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow", () => WindowID.TabletHeaderInventory, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletBackgroundWindow", () => null, "HUD" ),
			( "Pelsara.Jalribex.UI.Shop.ShopTabletWindow", () => null, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.GuestRecipeSelectionWindow", () => null, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.RealRecipe.RealRecipeWindow", () => null, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.Leaderboards.RecipeLeaderboardTabletWindow", () => null, "Default" ),
		};

		/// <summary>The kitchen's equipment, each reporting its location to the LocatorService.</summary>
		static readonly string[] Equipment =
		{
			"Pelsara.Jalribex.Gameplay.Kitchen.Oven.Oven",
			"Pelsara.Jalribex.Gameplay.Kitchen.Fridge.Fridge",
			"Pelsara.Jalribex.Gameplay.Kitchen.Stove.Stove",
			"Pelsara.Jalribex.Gameplay.Minigames.Blending.Blender",
			"Pelsara.Jalribex.Gameplay.Minigames.PastaMaking.PastaMachine",
			"Pelsara.Jalribex.Gameplay.Minigames.Whisking.WhiskingBowl",
			"Pelsara.Jalribex.Gameplay.Minigames.Mixing.Mixer",
			"Pelsara.Jalribex.Gameplay.Minigames.Processing.Processor",
		};

		/// <summary>The equipment that is a minigame's environment button: its object's name and the button's.</summary>
		static readonly (string equipment, string button)[] EquipmentButtons =
		{
			( "Blender", "Blender" ), ( "Mixer", "Mixing" ), ( "PastaMachine", "PastaMaking" ), ( "Processor", "Processing" ), ( "WhiskingBowl", "Whisking" ),
		};

		static readonly string[] Minigames =
		{
			"Pelsara.Jalribex.Gameplay.Minigames.Baking.Baking",
			"Pelsara.Jalribex.Gameplay.Minigames.Blending.Blending",
			"Pelsara.Jalribex.Gameplay.Minigames.Boiling.Boiling",
			"Pelsara.Jalribex.Gameplay.Minigames.Kneading.Kneading",
			"Pelsara.Jalribex.Gameplay.Minigames.Mixing.Mixing",
			"Pelsara.Jalribex.Gameplay.Minigames.PastaMaking.PastaMaking",
			"Pelsara.Jalribex.Gameplay.Minigames.Peeling.Peeling",
			"Pelsara.Jalribex.Gameplay.Minigames.Processing.Processing",
			"Pelsara.Jalribex.Gameplay.Minigames.Refrigerating.Refrigerating",
			"Pelsara.Jalribex.Gameplay.Minigames.Resting.Resting",
			"Pelsara.Jalribex.Gameplay.Minigames.Rolling.Rolling",
			"Pelsara.Jalribex.Gameplay.Minigames.Slicing.Slicing",
			"Pelsara.Jalribex.Gameplay.Minigames.Straining.Straining",
			"Pelsara.Jalribex.Gameplay.Minigames.Whisking.Whisking",
			"Pelsara.Jalribex.Gameplay.Minigames.Wrapping.Wrapping",
			"Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting.IngredientSorting",
			"Pelsara.Jalribex.Gameplay.Minigames.Grating.Grating",
			"Pelsara.Jalribex.Gameplay.Minigames.Combining.Combining",
			"Pelsara.Jalribex.Gameplay.Minigames.Chopping.Chopping",
		};

		/// <summary>Builds the scene's objects and fields, then loads it (the objects wake in scene order).</summary>
		public static Scene Build()
		{
			var builder = new SceneBuilder();
			var scene = new Scene { Missing = builder.Missing };

			scene.Camera = builder.Object( "Main Camera", null, true, typeof( Camera ), typeof( PhysicsRaycaster ), typeof( UnityStandardAssets.ImageEffects.BlurOptimized ),
				typeof( UnityStandardAssets.ImageEffects.DepthOfField ), typeof( UnityStandardAssets.CinematicEffects.LensAberrations ) );
			scene.Camera.tag = "MainCamera";
			scene.Camera.transform.position = new Vector3( 0f, 1f, -10f );
			scene.EventSystem = builder.Object( "EventSystem", null, true, typeof( EventSystem ) );

			// The game root: the services stay inactive until GeneralServiceReporter has registered them.
			scene.Game = builder.Object( "Game" );
			foreach( string service in GameServices )
				builder.Fill( builder.Add( builder.Object( service.Substring( service.LastIndexOf( '.' ) + 1 ), scene.Game, false ), service ), 1 );
			SceneBuilder.Set( scene.Game.transform.Find( "ProgressionService" ).GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.General.Progress.ProgressionService" ) ),
				"playerProgressionSheet", new SceneBuilder.Asset( "Sheets/PlayerProgressionSheet" ) );
			builder.Fill( builder.Add( builder.Object( "GameConfigService", scene.Game, false ), "Pelsara.Jalribex.GameConfig.GameConfigService",
				( "generalSheet", new SceneBuilder.Asset( "Sheets/GeneralSheet" ) ),
				( "passiveTimersSheet", new SceneBuilder.Asset( "Sheets/PassiveTimersSheet" ) ) ), 0 );
			SceneBuilder.Link( builder.Add( scene.Game, "Pelsara.Jalribex.General.GeneralServiceReporter" ), scene.Game );

			// The services that register themselves, beside the game root.
			scene.Services = builder.Object( "Services" );
			builder.Add( builder.Object( "PoolService", scene.Services ), "Pelsara.Framework.Pooling.PoolService" );
			builder.Add( builder.Object( "AudioController", scene.Services ), "AudioController" );
			// The main music, played once the game has loaded.
			var mainMusic = new Pelsara.Jalribex.Audio.AudioItemReference();
			SceneBuilder.Set( mainMusic, "audioClip", new SceneBuilder.Asset( "Audio/Clips/mainMusic" ) );
			builder.Add( builder.Object( "Music", scene.Services ), "Pelsara.Jalribex.Audio.PlayMusicOnLoadComplete", ( "musicAudio", mainMusic ) );
			// The backend service with its extensions beside it (it finds them with GetComponent).
			var spil = builder.Object( "SpilService", scene.Services );
			foreach( string extension in new[] { "Ads", "Inventory", "Shop", "SplashScreen", "LiveEvent", "DeepLinking" } )
				builder.Fill( builder.Add( spil, "Pelsara.Jalribex.Backend.Daltavik." + extension ), 1 );
			builder.Add( spil, "Pelsara.Jalribex.Backend.Daltavik.SpilService" );
			// The snapshot system with the renderer it pools copies of (its two cameras).
			var snapshots = builder.Object( "SnapshotSystem", scene.Services );
			var snapshotTemplate = builder.Object( "SnapshotRenderer", snapshots );
			builder.Add( snapshotTemplate, "Pelsara.Jalribex.Snapshots.SnapshotRenderer",
				( "snapshotCamera", builder.Object( "SnapshotCamera", snapshotTemplate, true, typeof( Camera ), typeof( Pelsara.Jalribex.Camera.AspectCamera ) ) ),
				( "fullscreenCamera", builder.Object( "FullscreenCamera", snapshotTemplate, true, typeof( Camera ), typeof( Pelsara.Jalribex.Camera.AspectCamera ) ) ) );
			builder.Add( snapshots, "Pelsara.Jalribex.Snapshots.SnapshotSystem", ( "template", snapshotTemplate ) );
			// The render-to-texture service: its camera and object spot, and the template renderer it clones (same parts).
			var renderer = builder.Object( "ObjectRenderToTextureService", scene.Services );
			var template = builder.Object( "AnimatingObjectRenderer", renderer );
			builder.Add( template, "Pelsara.Jalribex.ObjectRenderer.AnimatingObjectRenderer",
				( "renderCamera", builder.Object( "RenderCamera", template, true, typeof( Camera ) ) ),
				( "objectSpot", builder.Object( "ObjectSpot", template ).transform ) );
			builder.Add( renderer, "Pelsara.Jalribex.ObjectRenderer.ObjectRenderToTextureService",
				( "renderCamera", builder.Object( "RenderCamera", renderer, true, typeof( Camera ) ) ),
				( "objectSpot", builder.Object( "ObjectSpot", renderer ).transform ),
				( "animatingRendererTemplate", template ) );

			// The kitchen: where the minigames are played, found through the locator.
			scene.Kitchen = builder.Object( "Kitchen", scene.Game, false );
			// The locator and the recipe service are plain classes: made and registered by hand, as the game's start does.
			var locator = Pelsara.Framework.Core.ServiceLocator.ServiceLocator.Instance;
			locator.RegisterInstance( new Pelsara.Jalribex.Gameplay.Locations.LocatorService() );
			locator.RegisterInstance( new Pelsara.Jalribex.Gameplay.Products.Recipes.RecipeService() );
			// The kitchen's camera spots: one per section overview, around the room, each reported to the locator.
			var spots = Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview.SectionOverviewID.Values;
			for( int i = 0; i < spots.Count; i++ )
			{
				var spot = builder.Object( "Camera" + spots[i].name, scene.Kitchen );
				spot.transform.rotation = Quaternion.Euler( 20f, i * 360f / spots.Count, 0f );
				builder.Add( spot, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
					( "component", builder.Add( spot, "Pelsara.Jalribex.Camera.CameraPositionComponent" ) ),
					( "locationID", spots[i] ) );
			}
			// The kitchen's clickable objects, one per EnvironmentButtonID, looking from their section's camera spot. A minigame's
			// button is a MinigameEnvironmentButton; the equipment that requires one (ShowableEquipment) is that button itself.
			var minigameButtons = new List<Pelsara.Jalribex.Gameplay.Locations.Buttons.EnvironmentButtonID>();
			foreach( var minigameID in Pelsara.Jalribex.Gameplay.Minigames.MinigameID.Values ) minigameButtons.Add( minigameID.EnvironmentButtonID );
			foreach( var buttonID in Pelsara.Jalribex.Gameplay.Locations.Buttons.EnvironmentButtonID.Values )
			{
				string equipment = Array.Find( EquipmentButtons, e => e.button == buttonID.name ).equipment;
				var button = builder.Object( equipment ?? "Button" + buttonID.name, scene.Kitchen, true, typeof( BoxCollider ) );
				var spot = scene.Kitchen.transform.Find( "Camera" + buttonID.name ) ?? scene.Kitchen.transform.Find( "Camera" + spots[0].name );
				SceneBuilder.Set( buttonID, "seenInSectionOverviewID", spots.FirstOrDefault( s => "Camera" + s.name == spot.name ) );
				builder.Fill( builder.Add( button, "Pelsara.Jalribex.UI.Environment." + ( minigameButtons.Contains( buttonID ) ? "Minigame"
					: buttonID.name == "Table" || buttonID.name == "Door" ? buttonID.name : "" ) + "EnvironmentButton",
					( "environmentButtonID", buttonID ), ( "cameraPosition", spot.gameObject ) ), 0 );
			}
			// The dinner party's table visuals and light, found by the tablet windows through the locator.
			var tableVisuals = builder.Object( "TableVisuals", scene.Kitchen );
			var tableVisualsController = builder.Add( tableVisuals, "Pelsara.Jalribex.TableVisuals.TableVisualsController" );
			builder.Fill( tableVisualsController, 1 );
			// The wood table's prefab holds a visualizer for each place of a category (a chair, plate, cutlery, glass and
			// napkin at each of the six seats; one cloth, one centre piece), a serving spot for each dish, a photo spot.
			// The table items' models are missing art: their prefab references all name one blank model.
			Resources.Register( "TableVisuals/Models/TableItem", new GameObject( "TableItem" ) );
			// The seated guest's model: its mesh wears the body's and the skin's materials.
			tableVisuals.GetComponentInChildren<SkinnedMeshRenderer>( true ).sharedMaterials = new[] { new Material( Shader.Find( "Standard" ) ), new Material( Shader.Find( "Standard" ) ) };
			var woodTable = Resources.Load<GameObject>( "TableVisuals/Tables/WoodTable" );
			foreach( var category in Pelsara.Jalribex.TableVisuals.TableItemCategory.Values )
				for( int seat = 0; seat < ( category == Pelsara.Jalribex.TableVisuals.TableItemCategory.Promotions ? 0
					: category == Pelsara.Jalribex.TableVisuals.TableItemCategory.TableCloths || category == Pelsara.Jalribex.TableVisuals.TableItemCategory.CenterPieces ? 1 : 6 ); seat++ )
					builder.Add( builder.Object( category.Name + seat, woodTable ), "Pelsara.Jalribex.TableVisuals.TableItemVisualizer", ( "category", category ) );
			for( int dish = 0; dish < 6; dish++ )
				builder.Add( builder.Object( "Serving" + dish, woodTable ), "Pelsara.Jalribex.TableVisuals.TableServingLocation" );
			var photo = builder.Object( "Photo", woodTable );
			builder.Add( photo, "Pelsara.Jalribex.Camera.CameraPositionComponent" );
			builder.Add( photo, "Pelsara.Jalribex.TableVisuals.TablePhotoCamera", ( "focusPoint", woodTable.transform ) );
			builder.Add( tableVisuals, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
				( "component", tableVisualsController ), ( "locationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.DinnerPartyLocationIDs.Visuals ) );
			builder.Add( builder.Object( "TableLight", scene.Kitchen ), "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
				( "locationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.DinnerPartyLocationIDs.Light ) );
			// The snapshot spots: where the snapshot cameras look from to picture a product, a card or the table.
			foreach( var snapshotID in Pelsara.Jalribex.Snapshots.Camera.SnapshotCameraLocationID.Values )
			{
				var snapshotSpot = builder.Object( "Snapshot" + snapshotID.name, scene.Kitchen );
				builder.Add( snapshotSpot, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
					( "component", builder.Add( snapshotSpot, "Pelsara.Jalribex.Camera.SnapshotCameraPositionComponent" ) ), ( "locationID", snapshotID ) );
			}
			// The reward spot: reward boxes open there before its camera; the tablet's reward window finds it through the locator.
			var reward = builder.Object( "Reward", scene.Kitchen );
			var rewardController = builder.Add( reward, "Pelsara.Jalribex.Rewards.RewardBoxOpeningController" );
			builder.Fill( rewardController, 1 );
			builder.Add( reward, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
				( "component", rewardController ), ( "locationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.Reward ) );
			// The reward spot's models (blank art), as its prefab holds them: one a reward type at the type's number, one an
			// ingredient bag quality; six places for the rewards kept in the air and on display.
			Func<string, int, GameObject[]> rewardParts = ( name, count ) => System.Linq.Enumerable.ToArray( System.Linq.Enumerable.Select(
				System.Linq.Enumerable.Range( 0, count ), i => builder.Object( name + i, reward, false ) ) );
			SceneBuilder.Set( rewardController, "rewardPrefabs", rewardParts( "RewardModel", 11 ) );
			SceneBuilder.Set( rewardController, "ingredientBagsPrefabs", rewardParts( "BagModel", 3 ) );
			SceneBuilder.Set( rewardController, "flyingRewardsPositions", rewardParts( "KeptReward", 6 ) );
			SceneBuilder.Set( rewardController, "flyingDisplayPositions", rewardParts( "KeptDisplay", 6 ) );
			// The reward spot's displays, one a reward type, each showing a reward as it comes out of the box.
			foreach( var display in typeof( Pelsara.Jalribex.UI.Rewards.RewardGUIBase ).Assembly.GetTypes() )
				if( display.IsSubclassOf( typeof( Pelsara.Jalribex.UI.Rewards.RewardGUIBase ) ) && !display.IsAbstract )
				{
					Component shown = builder.Add( builder.Object( display.Name, reward, true, typeof( RectTransform ) ), display.FullName );
					builder.Fill( shown, 1 );
					InstancesFromPrefabs( shown );
				}
			// The tablet lying in the kitchen: tapped, it opens the tablet's home window.
			var tablet = builder.Object( "Tablet", scene.Kitchen, true, typeof( BoxCollider ) );
			builder.Fill( builder.Add( tablet, "Pelsara.Jalribex.UI.Tablet.TabletEnvironmentButton" ), 0 );
			// Its spot, which the tutorial points at (the equipment ID's transform).
			builder.Add( tablet, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter", ( "locationID", Pelsara.Jalribex.Gameplay.Kitchen.EquipmentID.Tablet ) );
			// Its close-up, looking down at it (the party's farewells go back there to its home).
			var tabletSpot = builder.Object( "CameraTablet", tablet );
			tabletSpot.transform.localPosition = new Vector3( 0f, 0.6f, 0f );
			tabletSpot.transform.localRotation = Quaternion.Euler( 90f, 0f, 0f );
			builder.Add( tabletSpot, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter", ( "component", builder.Add( tabletSpot, "Pelsara.Jalribex.Camera.CameraPositionComponent" ) ),
				( "locationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.CameraIDs.SectionCloseUpIDs.Tablet ) );
			builder.Add( scene.Camera, "Pelsara.Jalribex.Camera.AspectCamera" );
			builder.Add( scene.Camera, "Pelsara.Jalribex.Camera.CameraController", ( "initialCameraID", spots[0] ),
				( "rotationTimeTransition", AnimationCurve.EaseInOut( 0f, 0f, 1f, 1f ) ) );
			var minigameService = builder.Add( scene.Kitchen, "Pelsara.Jalribex.Gameplay.Minigames.MinigameService" );
			foreach( string equipment in Equipment )
			{
				string equipmentName = equipment.Substring( equipment.LastIndexOf( '.' ) + 1 );
				var equipmentObject = scene.Kitchen.transform.Find( equipmentName )?.gameObject ?? builder.Object( equipmentName, scene.Kitchen );
				builder.Add( equipmentObject, equipment );
				// The scripts its RequireComponent attributes added hold content of their own too.
				foreach( var script in equipmentObject.GetComponents<MonoBehaviour>() ) builder.Fill( script, 1 );
			}

			// The tutorial: the system and its steps, each step registering itself when it wakes. A step's entry links the
			// step it follows (its sibling) and holds its Sara dialogs; its links into the windows are set once the UI is built.
			var tutorial = builder.Object( "Tutorial", scene.Game, false );
			builder.Add( tutorial, "Pelsara.Jalribex.Tutorial.TutorialSystem" );
			var steps = new List<Component>();
			for( int step = 1; step <= 14; step++ )
				steps.Add( builder.Add( builder.Object( "Step" + step, tutorial ), "Pelsara.Jalribex.Tutorial.Tutorials.Step" + step + "Tutorial" ) );
			steps.RemoveAll( step => step == null );
			foreach( var step in steps ) SceneBuilder.Link( step, tutorial );
			// The tutorial pizza's dough and sauce in the mixer bowl: the mixing's composition prefab, its liquid's material.
			SceneBuilder.Set( Prefab( builder, "Gameplay/Prefabs/InMixer", "Pelsara.Jalribex.Gameplay.Minigames.Mixing.MixingCompositionController" ),
				"liquidMaterial", new Material( Shader.Find( "Standard" ) ) );
			// The sorbet's lime and sugar in the processor: the processing's composition prefab, its processed content's material.
			SceneBuilder.Set( Prefab( builder, "Gameplay/Prefabs/SorbetInProcessor", "Pelsara.Jalribex.Gameplay.Minigames.ProductComposer.ProcessingCompositionController" ),
				"processedMaterial", new Material( Shader.Find( "Standard" ) ) );

			// The kitchen visuals' presentation model, which nothing in the code assigns: missing art, one blank prefab for all.
			foreach( var visual in Pelsara.Framework.Enums.Enum<Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals.KitchenVisual>.Values )
			{
				visual.PresentationPrefab = new Pelsara.Framework.ResourceAssets.Types.ResourcePooledGameObject();
				SceneBuilder.Set( visual.PresentationPrefab, "guid", "5e7a2c91d04b4f6b9a3e1c8d2f6b7a07" );
			}
			// The dishes' and kitchen visuals' presentation models named through the asset registry (one each): missing art, blank prefabs.
			var presentations = Pelsara.Jalribex.Gameplay.Products.Recipes.Recipe.Values.Select( recipe => recipe.PresentationPrefab )
				.Concat( Pelsara.Framework.Enums.Enum<Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals.KitchenVisual>.Values.Select( visual => visual.PresentationPrefab ) );
			foreach( var presentation in presentations.Where( prefab => prefab != null ).DistinctBy( prefab => prefab.GUID ) )
				if( Pelsara.Framework.ResourceAssets.ResourceAssetRegistry.HasAssetEntry( presentation.GUID, out var entry ) )
				{
					// Its placement for the snapshot camera, which the reward box's view of a recipe reward reads: the model as it stands.
					var model = new GameObject( System.IO.Path.GetFileName( entry.Path ) );
					SceneBuilder.Set( model.AddComponent<Pelsara.Jalribex.Snapshots.SnapshotSettings>(), "definedSettings", new[] { new Pelsara.Jalribex.Snapshots.CameraLocationPositionSettings() } );
					Resources.Register( entry.Path, model );
				}

			// The UI root: an overlay canvas covering the screen, one world unit a pixel.
			scene.UI = builder.Object( "UI", null, false, typeof( RectTransform ), typeof( Canvas ), typeof( CanvasGroup ) );
			var touch = builder.Add( builder.Object( "Touch", scene.UI, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Touch.TouchController" );
			builder.Add( scene.UI, "Pelsara.Jalribex.UI.UIServiceReporter", ( "touchController", touch ) );
			foreach( var (window, id, layer) in Windows )
			{
				GameObject windowObject = builder.Object( window.Substring( window.LastIndexOf( '.' ) + 1 ), scene.UI, true, typeof( RectTransform ) );
				builder.Fill( builder.Add( windowObject, window,
					( "windowId", id() ),
					( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/" + layer ) ) ), 3 );
			}
			// The tablet headers' colour and pattern of each Theme.
			foreach( var header in scene.UI.GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow>( true ) )
			{
				SceneBuilder.Set( header, "themeColors", new[] { Color.green, Color.magenta } );
				SceneBuilder.Set( header, "themeBackground", new[] { new SceneBuilder.Asset( "UI/Tablet/PatternGreen" ), new SceneBuilder.Asset( "UI/Tablet/PatternMagenta" ) } );
			}
			// The headers' currencies (the sub-prefab's instance and its prefab): the gems' counter, the splash's particles and the coin
			// that flies to a counter.
			foreach( var header in scene.UI.GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow>( true ) )
				foreach( var sub in header.GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.Header.CurrenciesGUISubPrefab>( true ) )
					foreach( var currencies in new[] { sub.Instance, sub.Prefab } )
					{
						Func<string, GameObject> part = name => (GameObject)typeof( Pelsara.Jalribex.UI.Tablet.Header.CurrenciesGUI ).GetField( name,
							System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic ).GetValue( currencies );
						part( "initialSplashParticles" ).AddComponent<ParticleSystem>();
						SceneBuilder.Set( currencies.HardCurrencyGUI, "isHardCurrency", true );
						foreach( string coin in new[] { "softCurrencyPrefab", "hardCurrencyPrefab" } )
							builder.Fill( builder.Add( part( coin ), "CurrenciesGUIparticles" ), 0 );
					}
			// The storage's tabs (dishes, utensils: InventoryCategory.Type order), its dish rows with a view per slot state, and
			// the slot counter in its header.
			var storage = scene.UI.transform.Find( "InventoryWindow" );
			UnityEngine.Object.DestroyImmediate( storage.Find( "categories0" ).gameObject );
			var tabs = new List<Component>();
			foreach( string tab in new[] { "Dishes", "Utensils" } )
			{
				tabs.Add( builder.Add( builder.Object( tab, storage.gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Inventory." + tab + "Inventory" ) );
				builder.Fill( tabs[tabs.Count - 1], 3 );
				// Its tab button (with its icon) sits beside the panels, not in the one a tab's Hide switches off.
				Transform tabButton = tabs[tabs.Count - 1].transform.Find( "categoryButton" );
				tabButton.SetParent( storage, false );
				tabButton.name = tab + "Button";
				tabs[tabs.Count - 1].transform.Find( "icon" ).SetParent( tabButton, false );
			}
			SceneBuilder.Set( storage.GetComponent<Window>(), "categories", tabs.ToArray() );
			var dishRow = storage.Find( "Dishes/dishesGuis/itemTemplate" ).gameObject;
			var dishStates = new List<Component>();
			// Each view sets the dish's scored flag, the last one's stays: the storage's rows show the dishes unscored (Full,
			// the state its selected view and sale take), the scored view is the serving list's (InventorySelectPopupWindow).
			foreach( string state in new[] { "Empty", "Full", "Purchasable" } )
			{
				dishStates.Add( builder.Add( builder.Object( state, dishRow, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Inventory.DishGUIState" + state ) );
				builder.Fill( dishStates[dishStates.Count - 1], 1 );
			}
			UnityEngine.Object.DestroyImmediate( dishRow.transform.Find( "guiStates0" ).gameObject );
			SceneBuilder.Set( dishRow.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.UI.Inventory.DishGUI" ) ), "guiStates", dishStates.ToArray() );
			// The slot for sale reloads the storage it sits in once bought.
			SceneBuilder.Set( dishStates[2], "dishInventoryWindow", storage );
			foreach( var header in scene.UI.GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow>( true ) )
				if( header.ID == WindowID.TabletHeaderInventory )
					builder.Fill( builder.Add( builder.Object( "slotsAmount", header.gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Inventory.DishSlotsAmountGUI" ), 0 );
			// The recipe results' row of three stars.
			var starRow = scene.UI.transform.Find( "RecipeResultsWindow/starResults" ).gameObject;
			SceneBuilder.Set( starRow.GetComponent<Pelsara.Jalribex.UI.RecipeResults.StarResultsGUI>(), "stars", Enumerable.Range( 1, 3 ).Select( star => builder.Object( "star" + star, starRow, false, typeof( RectTransform ), typeof( UnityEngine.UI.Image ) ) ).ToArray() );
			// The recipe details' mystery bag belongs to the bag list it sits in.
			var bagList = scene.UI.transform.Find( "RecipeDetailsWindow/ingredientBagGuis" );
			UnityEngine.Object.DestroyImmediate( bagList.Find( "mysteryBagGUI/ingredientBagGuis" ).gameObject );
			SceneBuilder.Set( bagList.Find( "mysteryBagGUI" ).GetComponent<Pelsara.Jalribex.UI.UIKit.Items.IngredientBags.MysteryBagGUI>(), "ingredientBagGuis", bagList );
			builder.Fill( bagList.Find( "itemTemplate/packageShopGUI/priceButton" ).GetComponent<Pelsara.Jalribex.UI.Shop.PriceGUI>(), 0 );
			// A bag row's shop panel is hidden until its buy button shows it for a bag the player has none of.
			bagList.Find( "itemTemplate/packageShopGUI" ).gameObject.SetActive( false );
			// The popups: windows on the popup layer holding the purchase confirmation and the general message popup.
			foreach( string popup in new[] { "Pelsara.Jalribex.UI.Shop.BuyPopupWindow", "Pelsara.Jalribex.UI.Generic.PopupWindowService" } )
			{
				var popupObject = builder.Object( popup.Substring( popup.LastIndexOf( '.' ) + 1 ), scene.UI, true, typeof( RectTransform ) );
				builder.Add( popupObject, "Pelsara.Framework.UserInterface.Window", ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Popup" ) ) );
				builder.Fill( builder.Add( popupObject, popup ), 2 );
			}
			// The Facebook popup: a window on the popup layer that its script opens itself (a party's farewells ask for it).
			var facebookPopup = builder.Object( "FacebookPopupWindow", scene.UI, true, typeof( RectTransform ) );
			builder.Fill( builder.Add( facebookPopup, "Pelsara.Jalribex.UI.Generic.FacebookPopupWindow", ( "window", builder.Add( facebookPopup, "Pelsara.Framework.UserInterface.Window",
				( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Popup" ) ) ) ) ), 1 );
			// The level-up popup: a window on the popup layer (no id of its own) that the popup's script opens itself.
			var levelUp = builder.Object( "LevelUpPopup", scene.UI, true, typeof( RectTransform ) );
			builder.Add( levelUp, "Pelsara.Framework.UserInterface.Window", ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Popup" ) ) );
			builder.Fill( builder.Add( levelUp, "Pelsara.Jalribex.UI.Tablet.DinnerPartyResult.LevelUpPopup" ), 3 );
			builder.Add( builder.Object( "RewardAdGUIService", scene.Services ), "Pelsara.Jalribex.UI.RewardAd.RewardAdGUIService" );
			// The tablet's controller over its windows: the background, the header and the loading of each tablet window.
			builder.Add( scene.UI, "Pelsara.Jalribex.UI.Tablet.TabletController", ( "background", scene.UI.transform.Find( "TabletBackgroundWindow" ) ) );
			// The tablet home's tiles, each opening its screen (the home window finds them among its children).
			var home = scene.UI.transform.Find( "HomeTabletWindow" ).gameObject;
			// Home shows the player, the currencies and a close button; the other tablet screens a back button.
			foreach( string flag in new[] { "showCloseButton", "showPlayerInformation", "showCurrencies" } )
				SceneBuilder.Set( home.GetComponent<Window>(), flag, true );
			foreach( var screen in scene.UI.GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.TabletContentWindow>( true ) )
				if( screen.gameObject != home ) SceneBuilder.Set( screen, "showBackButton", true );
			// The reward screen shows the currencies its rewards add to (it holds their numbers until every reward is shown).
			// So does the party result, whose reward box opens over it.
			foreach( string window in new[] { "RewardTabletWindow", "DinnerPartyResultWindow" } )
				SceneBuilder.Set( scene.UI.transform.Find( window ).GetComponent<Window>(), "showCurrencies", true );
			foreach( string block in new[] { "Recipe", "DinnerParty", "Quests", "Blog", "Achievements", "Challenge", "FriendsList", "Options" } )
				builder.Fill( builder.Add( builder.Object( "Block" + block, home, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Tablet.Home.Content.TabletBlock" + block ), 2 );
			// The blog tile's progress area (shown once there is a post): tapped, it opens the blog.
			builder.Add( home.transform.Find( "BlockBlog/progressGameObject" ).gameObject, "Pelsara.Jalribex.UI.Tablet.Home.Content.TabletBlockBlogProgress" );
			// The guest invite's seat row: a view per seat state (its class when the state has one), each showing for its state; the
			// seat for sale offers the next seat's package, the taken seat its guest.
			var seatRow = scene.UI.transform.Find( "GuestInviteWindow/availableSeatGuis/itemTemplate" );
			UnityEngine.Object.DestroyImmediate( seatRow.Find( "states0" ).gameObject );
			foreach( var state in Enum.GetValues( typeof( Pelsara.Jalribex.UI.UIKit.Items.Seats.Seat.State ) ) )
			{
				string view = "Pelsara.Jalribex.UI.UIKit.Items.Seats.SeatState" + state + "GUI";
				Component seatState = builder.Add( builder.Object( state.ToString(), seatRow.gameObject, true, typeof( RectTransform ) ),
					SceneBuilder.GameType( view ) != null ? view : "Pelsara.Jalribex.UI.UIKit.Items.Seats.SeatStateGUI", ( "state", state ) );
				builder.Fill( seatState, 1 );
				SceneBuilder.Link( seatState, scene.UI.transform.Find( "GuestInviteWindow" ).gameObject );
			}
			// The taken seat's happiness colour, one a guest's happiness (neutral, happy, average, sad, dislike).
			SceneBuilder.Set( seatRow.Find( "Full" ).GetComponent<Pelsara.Jalribex.UI.UIKit.Items.Seats.SeatStateFullGUI>(), "happinessColor",
				new[] { Color.white, Color.green, Color.yellow, Color.blue, Color.red } );
			// The guest invite's refresh button (the sub-prefab's instance and its prefab) is itself the button its script listens to.
			var refresh = scene.UI.transform.Find( "GuestInviteWindow/refreshButton" ).GetComponent<Pelsara.Jalribex.UI.Tablet.CurrencyOrAdButtonGUISubPrefab>();
			foreach( var refreshButton in new[] { refresh.Instance, refresh.Prefab } )
			{
				UnityEngine.Object.DestroyImmediate( refreshButton.transform.Find( "button" ).gameObject );
				SceneBuilder.Set( refreshButton, "button", refreshButton.GetComponent<UnityEngine.UI.Button>() );
			}
			// The recipe card's status views (name, picture and the status's own parts), in the order the card tries them: available,
			// waiting for a utensil, unlocked by a friend's reward, locked.
			var recipeCard = scene.UI.transform.Find( "RecipesSelectionWindow/recipeGuis/itemTemplate" );
			var recipeStatuses = new List<Component>();
			foreach( string status in new[] { "Available", "UtensilNeeded", "LockedByFriend", "Unavailable" } )
			{
				recipeStatuses.Add( builder.Add( builder.Object( status, recipeCard.gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.UIKit.Items.Recipes.RecipeGUIStatus" + status ) );
				builder.Fill( recipeStatuses[recipeStatuses.Count - 1], 1 );
			}
			SceneBuilder.Set( recipeCard.GetComponent<Pelsara.Jalribex.UI.UIKit.Items.Recipes.RecipeGUI>(), "guiStatuses", recipeStatuses.ToArray() );
			// The achievement entry's three looks (in progress, ready to collect, collected), found among its children.
			var achievementEntry = scene.UI.transform.Find( "AchievementsTabletWindow/achievementGuIs/itemTemplate" );
			foreach( string status in new[] { "InProgress", "ReadyToBeCollected", "Collected" } )
			{
				Component look = builder.Add( builder.Object( status, achievementEntry.gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Achievements.AchievementGUIStatus" + status );
				if( status == "ReadyToBeCollected" ) SceneBuilder.Set( look, "achievementGui", achievementEntry );
				builder.Fill( look, 1 );
				InstancesFromPrefabs( look );
			}
			// The cuisine entry's two looks, available and unavailable, each with the cuisine's name and picture.
			var cuisineEntry = scene.UI.transform.Find( "CuisinesSelectionWindow/cuisineGuis/itemTemplate" );
			var cuisineLooks = new List<Component>();
			foreach( var status in new[] { Pelsara.Jalribex.UI.UIKit.Items.Cuisines.Status.Available, Pelsara.Jalribex.UI.UIKit.Items.Cuisines.Status.Unavailable } )
			{
				Component look = builder.Add( builder.Object( status.ToString(), cuisineEntry.gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.UIKit.Items.Cuisines.CuisineGUIStatus", ( "status", status ) );
				builder.Fill( look, 1 );
				cuisineLooks.Add( look );
			}
			SceneBuilder.Set( cuisineEntry.GetComponent<Pelsara.Jalribex.UI.UIKit.Items.Cuisines.CuisineGUI>(), "statuses", cuisineLooks.ToArray() );
			// The message popup's link to its own window (it opens it for the confirmations the tablet's buttons ask).
			var messagePopup = scene.UI.transform.Find( "PopupWindowService" );
			SceneBuilder.Link( messagePopup.GetComponent<Pelsara.Jalribex.UI.Generic.PopupWindowService>(), messagePopup.gameObject );
			// The shop packages' display models, one per package type (missing art: a blank prefab each).
			foreach( var packageType in Pelsara.Jalribex.Backend.Daltavik.PackageType.Values )
			{
				var model = new GameObject( "Package" + packageType.name );
				Resources.Register( "Shop/Packages/" + packageType.name, model );
				SceneBuilder.Set( packageType, "prefab", model );
			}
			// The shop cards' content rows: a count label and an icon per PackageEntryIconType (the prefab's rows, deeper than the fill reaches).
			foreach( var row in scene.UI.transform.Find( "ShopTabletWindow" ).GetComponentsInChildren<Pelsara.Jalribex.UI.Shop.PackageEntryGUI>( true ) )
			{
				builder.Fill( row, 0 );
				var iconTypes = System.Enum.GetNames( typeof( Pelsara.Jalribex.UI.Shop.PackageEntryIconType ) );
				SceneBuilder.Set( row, "icons", Array.ConvertAll( iconTypes, icon => builder.Object( icon, row.gameObject, false, typeof( RectTransform ) ) ) );
			}
			// Each shop card refreshes the shop's list it is in after a purchase (not a list of its own).
			var shopList = scene.UI.transform.Find( "ShopTabletWindow/packageGuis" ).GetComponent<Pelsara.Jalribex.UI.Shop.PackageGUIs>();
			foreach( var card in scene.UI.transform.Find( "ShopTabletWindow" ).GetComponentsInChildren<Pelsara.Jalribex.UI.Shop.PackageGUI>( true ) )
			{
				if( card == null ) continue;   // a placeholder list's own card, taken out with it
				Transform ownList = card.transform.Find( "packageGuis" );
				if( ownList != null ) UnityEngine.Object.DestroyImmediate( ownList.gameObject );
				SceneBuilder.Set( card, "packageGuis", shopList );
			}
			// The dish inventory's popup when a finished dish finds no free slot: sell it or go to the storage.
			var inventoryFull = builder.Object( "InventoryFullPopupWindow", scene.UI, false, typeof( RectTransform ) );
			builder.Add( inventoryFull, "Pelsara.Framework.UserInterface.Window", ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Popup" ) ) );
			builder.Fill( builder.Add( inventoryFull, "Pelsara.Jalribex.UI.Inventory.InventoryFullPopupWindow" ), 1 );
			// The minigames: a window each, opened by the MinigameService that lists them.
			var minigames = new List<Component>();
			foreach( string minigame in Minigames )
			{
				GameObject minigameObject = builder.Object( minigame.Substring( minigame.LastIndexOf( '.' ) + 1 ), scene.UI, false, typeof( RectTransform ) );
				Component controller = builder.Add( minigameObject, minigame, ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Default" ) ) );
				builder.Fill( controller, 2 );
				if( controller != null ) minigames.Add( controller );
				// Each window carries its minigame's ID (MinigameID is its window id).
				if( controller != null ) SceneBuilder.Set( controller, "windowId", Pelsara.Jalribex.Gameplay.Minigames.MinigameID.Values.FirstOrDefault( id => id.name == minigameObject.name ) );
			}
			SceneBuilder.Set( minigameService, "minigameControllers", minigames.ToArray() );
			DoughAndColanderStations( builder, scene.Kitchen, minigames );

			var floaters = builder.Object( "Floaters", scene.UI, true, typeof( RectTransform ) );
			builder.Add( floaters, "Pelsara.Jalribex.UI.Floaters.FloaterService", ( "container", floaters ), ( "worldCamera", scene.Camera ) );
			BuildInventory( builder, scene );
			BuildOverlays( builder, scene );
			builder.Add( scene.UI, "Pelsara.Framework.UserInterface.WindowManager",
				( "uiCamera", scene.Camera ),
				( "openOnStart", new[] { WindowID.Main.Navigation } ) );

			// The loading screen ends LoadingState once the saved game state is loaded.
			builder.Add( builder.Object( "Loading", scene.UI, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Loading.LoadingScreen" );

			// The tutorial's windows: the intro/outro card, and the avatar creation and intro screens Step1 opens (the intro's
			// screen class is not in the sources: a plain window, its continue button's listener closing it).
			foreach( var (window, id) in new (string, WindowID)[] { ( "Pelsara.Jalribex.Tutorial.TutorialOutroWindow", WindowID.Main.TutorialOutro ),
				( "Pelsara.Jalribex.UI.Tablet.AvatarCreationWindow", WindowID.Main.AvatarCreation ), ( "TutorialIntro", WindowID.Main.TutorialIntro ) } )
				builder.Fill( builder.Add( builder.Object( id.name + "Window", scene.UI, false, typeof( RectTransform ) ), window.Contains( "." ) ? window : typeof( Window ).FullName,
					( "windowId", id ), ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Default" ) ) ), 1 );
			var tutorialIntro = scene.UI.transform.Find( "TutorialIntroWindow" ).GetComponent<Window>();
			builder.Object( "continueButton", tutorialIntro.gameObject, true, typeof( RectTransform ), typeof( UnityEngine.UI.Button ) )
				.GetComponent<UnityEngine.UI.Button>().onClick.AddListener( () => tutorialIntro.Close() );
			// The overlay shown while the running recipes' assets load (Step1's starter party, the navigation's first show).
			builder.Fill( builder.Add( builder.Object( "LoadingOverlay", scene.UI, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Loading.LoadingOverlay" ), 0 );
			// The tutorial's highlight over the screens: its window (on the overlay layer above all, taking no focus from the
			// screens it points into), the dimmed cutout, and the pointer with an image a direction.
			var highlight = builder.Object( "HighlightSystem", scene.UI, false, typeof( RectTransform ), typeof( CanvasGroup ) );
			builder.Add( highlight, typeof( Window ).FullName, ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Overlay" ) ) );
			var pointer = builder.Object( "pointerTransform", highlight, true, typeof( RectTransform ) );
			var pointerImages = new List<UnityEngine.UI.Image>();
			foreach( string direction in Enum.GetNames( typeof( Pelsara.Jalribex.Tutorial.Highlight.PointDirection ) ) )
				pointerImages.Add( builder.Object( direction, pointer, true, typeof( RectTransform ), typeof( UnityEngine.UI.Image ) ).GetComponent<UnityEngine.UI.Image>() );
			builder.Fill( builder.Add( highlight, "Pelsara.Jalribex.Tutorial.Highlight.HighlightSystem",
				( "pointerTransform", pointer.transform ), ( "pointerImages", pointerImages.ToArray() ) ), 0 );
			// The cutout's 9-sliced frame: missing art, a blank sprite.
			highlight.transform.Find( "middleImage" ).GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create( new Texture2D( 4, 4 ), new Rect( 0, 0, 4, 4 ), Vector2.zero );
			// The tutorial steps' links into the windows: the window part of the field's game type; the rest (a button, a
			// highlighted spot) a placeholder under the step; a dialog as Unity's serializer gives a [Serializable] field.
			// Step7 points at the table customization's use button, then at its set bonus.
			var customization = scene.UI.transform.Find( "TableCustomizationWindow" );
			SceneBuilder.Set( steps.Find( step => step.name == "Step7" ), "equipButton", customization.Find( "buyButton" ).gameObject );
			SceneBuilder.Set( steps.Find( step => step.name == "Step7" ), "bonusBlock", customization.Find( "bonusEquiped" ).gameObject );
			foreach( var step in steps )
			{
				LinkTutorialStep( step, scene.UI );
				builder.Fill( step, 0 );
			}
			SaraDialogs( steps );

			SwipeMinigames( builder, scene );
			PassiveMinigameStations( builder, scene );
			SortingAndGratingStations( builder, scene );
			CombiningAndChoppingStations( builder, scene );
			TabletScreens( builder, scene );
			TutorialPartyAndQuestSteps( builder, scene );
			// Each inline reward box lists the entries it holds (its coins and gems), as its prefab does; a shop card's discount
			// label is in its discount badge, hidden with it when the package has no promotion.
			foreach( var root in EngineLoop.SceneRoots() )
			{
				foreach( var box in root.GetComponentsInChildren<Pelsara.Jalribex.UI.Rewards.Inline.InlineRewardBoxGUI>( true ) )
					SceneBuilder.Set( box, "entries", box.GetComponentsInChildren<Pelsara.Jalribex.UI.Rewards.Inline.InlineRewardGUI>( true ) );
				foreach( var card in root.GetComponentsInChildren<Pelsara.Jalribex.UI.Shop.PackageGUI>( true ) )
					card.transform.Find( "discountText" )?.SetParent( card.transform.Find( "discountGameObject" ), false );   // none in a placeholder list's own card
			}

			builder.Activate();
			return scene;
		}

		/// <summary>
		/// The tablet screens' nested parts as their prefabs hold them: the blog's pages of post holders (each holder linked to
		/// its page, its post holding a view for each entry type), the table photo camera's depth of field, the party result's camera spots and feed blocks.
		/// </summary>
		static void TabletScreens( SceneBuilder builder, Scene scene )
		{
			// The table's photo camera (a dinner party entry's picture) focuses its depth of field on the table.
			scene.Kitchen.transform.Find( "TableVisuals/tableRenderCamera" ).gameObject.AddComponent<UnityStandardAssets.ImageEffects.DepthOfField>();
			var blog = scene.UI.transform.Find( "BlogTabletWindow" );
			foreach( string page in new[] { "blogPostFirstPage", "blogPostGroupTemplate" } )
			{
				var group = blog.Find( page ).GetComponent<Pelsara.Jalribex.UI.Blog.Entries.GUI.BlogPostGroupGUI>();
				foreach( var holder in group.AvailableBlogPostHolderGuis )
				{
					UnityEngine.Object.DestroyImmediate( holder.transform.Find( "group" ).gameObject );
					SceneBuilder.Set( holder, "group", group );
					var post = (Component)holder.GetComponentInChildren<Pelsara.Jalribex.UI.Blog.Entries.GUI.BlogPostGUIBaseSubPrefab>( true ).PrefabObject;
					InstancesFromPrefabs( holder );
					InstancesFromPrefabs( post );
					var views = new List<Component>();
					foreach( string entry in new[] { "Achievement", "Cuisine", "DinnerParty", "Recipe" } )
					{
						views.Add( builder.Add( builder.Object( entry, post.gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Blog.Entries.GUI." + entry + "BlogEntryGUI" ) );
						builder.Fill( views[views.Count - 1], 1 );
					}
					SceneBuilder.Set( post, "availableBlogEntryGui", views.ToArray() );
				}
			}
			// The party result's camera spots over the table: the first shot, the one it moves to, the followers' score shot.
			foreach( var shot in new[] { Pelsara.Jalribex.Gameplay.Locations.LocationID.CameraIDs.SectionCloseUpIDs.TablePresentation1,
				Pelsara.Jalribex.Gameplay.Locations.LocationID.CameraIDs.SectionCloseUpIDs.TablePresentation2,
				Pelsara.Jalribex.Gameplay.Locations.LocationID.CameraIDs.SectionCloseUpIDs.TablePresentationScore } )
			{
				var spot = builder.Object( "Camera" + shot.name, scene.Kitchen.transform.Find( "TableVisuals" ).gameObject );
				spot.transform.localPosition = new Vector3( 0f, 1.5f, -2.5f );
				spot.transform.localRotation = Quaternion.Euler( 35f, 0f, 0f );
				builder.Add( spot, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
					( "component", builder.Add( spot, "Pelsara.Jalribex.Camera.CameraPositionComponent" ) ), ( "locationID", shot ) );
			}
			// The cuisines' icon model, pictured for a cuisine objective's card (the cuisine collection's asset holds it; missing art, a blank model).
			var cuisineIcon = new GameObject( "CuisineIcon" );
			Resources.Register( "Gameplay/Cuisines/CuisineIcon", cuisineIcon );
			SceneBuilder.Set( Pelsara.Jalribex.Gameplay.Cuisines.Cuisine.Values, "cuisineIconPrefab", cuisineIcon );
			// A quest card's looks: active (tapped, it selects its quest), locked, waiting for a new quest.
			var questCard = scene.UI.transform.Find( "QuestsTabletWindow/questGuis/itemTemplate" );
			UnityEngine.Object.DestroyImmediate( questCard.Find( "guiStates0" ).gameObject );
			var questStates = new List<Component>();
			foreach( string state in new[] { "Active", "Locked", "Refresh" } )
			{
				questStates.Add( builder.Add( builder.Object( state, questCard.gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.UIKit.Quests.QuestGUIState" + state ) );
				builder.Fill( questStates[questStates.Count - 1], 2 );
			}
			SceneBuilder.Set( questCard.GetComponent<Pelsara.Jalribex.UI.UIKit.Quests.QuestGUI>(), "guiStates", questStates.ToArray() );
			// The challenges screen's daily challenge: its recipe rows, and its reward in progress, to collect, collected.
			var challenges = scene.UI.transform.Find( "ChallengesTabletWindow" ).gameObject;
			builder.Fill( builder.Add( builder.Object( "DailyChallenge", challenges, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.ChallengeAndQuests.DailyChallengeGUI" ), 2 );
			// The reward's states sit in one panel: the screen switches its own children on once loaded, each state itself.
			var reward = builder.Object( "Reward", challenges, true, typeof( RectTransform ) );
			var collected = builder.Add( builder.Object( "Collected", reward, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.ChallengeAndQuests.DailyChallengeStateCollected" );
			builder.Fill( builder.Add( builder.Object( "InProgress", reward, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.ChallengeAndQuests.DailyChallengeStateInProgress" ), 2 );
			builder.Fill( builder.Add( builder.Object( "Complete", reward, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.ChallengeAndQuests.DailyChallengeStateComplete",
				( "gameChallengeStateCollected", collected ) ), 2 );
			builder.Fill( collected, 2 );
			foreach( Transform part in challenges.transform ) InstancesFromPrefabs( part );
			// The model each avatar shown in a window is put together on (the guests' comments): blank art, its animator inside.
			var avatarObject = new GameObject( "AvatarObject" );
			Resources.Register( "Avatars/AvatarObject", avatarObject );
			builder.Object( "Model", avatarObject, true, typeof( Animator ) );
			// Its animator's triggers, one an animation type, named after it.
			builder.Fill( builder.Add( avatarObject, "Pelsara.Jalribex.Avatars.AvatarObject", ( "animationTriggers", Enum.GetNames( typeof( Pelsara.Jalribex.Avatars.AvatarObject.AnimationType ) )
				.Select( trigger => new Pelsara.Jalribex.Avatars.AvatarObject.AnimationParameter { parameter = trigger } ).ToList() ) ), 0 );
			// The party result's feed: its blocks in the order they run (score, seasoning, comments, followers, reward, farewells).
			var feed = scene.UI.transform.Find( "DinnerPartyResultWindow/feedController" );
			var blocks = new List<Component>();
			foreach( string block in new[] { "DinnerScore", "Seasoning", "GuestComments", "Followers", "Rewards", "Farewells" } )
			{
				blocks.Add( builder.Add( builder.Object( block, feed.gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Tablet.DinnerPartyResult.FeedBlock" + block ) );
				builder.Fill( blocks[blocks.Count - 1], 3 );
				InstancesFromPrefabs( blocks[blocks.Count - 1] );
			}
			// The score block's bonus lines: one for each bonus it can count in (ingredients, mastery, seasoning, table decoration).
			var bonusLines = new List<UnityEngine.UI.Text>( blocks[0].GetComponentsInChildren<UnityEngine.UI.Text>( true ).Where( text => text.name.StartsWith( "bonusesText" ) ) );
			while( bonusLines.Count < 4 ) bonusLines.Add( builder.Object( "bonusesText" + bonusLines.Count, blocks[0].gameObject, true, typeof( RectTransform ), typeof( UnityEngine.UI.Text ) ).GetComponent<UnityEngine.UI.Text>() );
			SceneBuilder.Set( blocks[0], "bonusesText", bonusLines.ToArray() );
			// The followers' and the reward's blocks each put away the blocks shown before them (blocks: score, seasoning, comments, followers, reward).
			SceneBuilder.Set( blocks[3], "panelsToHide", new List<RectTransform> { (RectTransform)blocks[0].transform, (RectTransform)blocks[2].transform } );
			SceneBuilder.Set( blocks[4], "panelsToHide", new List<RectTransform> { (RectTransform)blocks[3].transform } );
			// The farewells' layouts of the guests' places, one a number of guests (one to the table's six), a spot a guest in each.
			var layouts = new List<GameObject>();
			for( int guests = 1; guests <= 6; guests++ )
			{
				layouts.Add( builder.Object( "Guests" + guests, blocks[5].gameObject, true, typeof( RectTransform ) ) );
				for( int seat = 0; seat < guests; seat++ ) builder.Object( "Seat" + seat, layouts[guests - 1], true, typeof( RectTransform ) );
			}
			SceneBuilder.Set( blocks[5], "guestGuisPositions", layouts );
			SceneBuilder.Set( feed.GetComponent<Pelsara.Jalribex.UI.Tablet.DinnerPartyResult.DinnerPartyFeedController>(), "feedBlocks", blocks.ToArray() );
			// A guest's comment plays its happy particles (a particle system in its prefab).
			foreach( var opinion in feed.GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.GuestOpinionGUI>( true ) )
				opinion.transform.Find( "happyParticlesPrefab" ).gameObject.AddComponent<ParticleSystem>();
		}

		/// <summary>
		/// The tutorial's party and quest steps' links into the windows: the home's tile that collects the blog's coins (Step11
		/// points at it), the party screen's bonus and its cook button that goes on (Step11), the home's quests tile (Step13).
		/// </summary>
		static void TutorialPartyAndQuestSteps( SceneBuilder builder, Scene scene )
		{
			var home = scene.UI.transform.Find( "HomeTabletWindow" ).gameObject;
			var collect = builder.Add( builder.Object( "BlockBlogReadyToCollect", home, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Tablet.Home.Content.TabletBlockBlogReadyToCollect" );
			builder.Fill( collect, 2 );
			foreach( var (step, field, part) in new (string, string, Component)[] { ( "Step11", "tabletCollectBlog", collect ),
				( "Step11", "bonusTransform", scene.UI.transform.Find( "GuestInviteWindow/bonusScore" ) ),
				( "Step11", "continueButton", scene.UI.transform.Find( "GuestInviteWindow/cookButton" ) ),
				( "Step13", "questsMenu", home.transform.Find( "BlockQuests" ) ) } )
			{
				var stepObject = scene.Game.transform.Find( "Tutorial/" + step );
				UnityEngine.Object.DestroyImmediate( stepObject.Find( field ).gameObject );
				SceneBuilder.Set( stepObject.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Tutorial.Tutorials." + step + "Tutorial" ) ), field, part );
			}
		}

		/// <summary>The sub-prefabs under a part make their instance from their prefab as they wake: the fill's blank instance is no part of the scene.</summary>
		static void InstancesFromPrefabs( Component part )
		{
			foreach( var subPrefab in part.GetComponentsInChildren<Pelsara.Framework.SubPrefab.SubPrefab>( true ) )
				if( subPrefab.InstanceGameObject != null && subPrefab.InstanceGameObject.transform.parent == subPrefab.transform )
				{
					UnityEngine.Object.DestroyImmediate( subPrefab.InstanceGameObject );
					SceneBuilder.Set( subPrefab, "instance", null );
				}
		}

		/// <summary>A tutorial step's empty links: to the UI's component of a game type, and a new instance for a [Serializable] game class.</summary>
		static void LinkTutorialStep( Component step, GameObject ui )
		{
			for( Type type = step.GetType(); type != typeof( MonoBehaviour ); type = type.BaseType )
				foreach( var field in type.GetFields( System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly ) )
				{
					Type fieldType = field.FieldType;
					if( !field.IsDefined( typeof( SerializeField ), false ) || fieldType.Assembly != step.GetType().Assembly || field.GetValue( step ) != null ) continue;
					if( typeof( Component ).IsAssignableFrom( fieldType ) ) field.SetValue( step, ui.GetComponentInChildren( fieldType, true ) );
					else if( fieldType.IsDefined( typeof( SerializableAttribute ), false ) ) field.SetValue( step, Activator.CreateInstance( fieldType ) );
				}
		}

		/// <summary>Each tutorial step's talks of Sara: the step, its dialog field, the localization key of its one line.</summary>
		static readonly (string step, string dialog, string key)[] SaraLines = {
			( "Step1", "openingDialog", "TutorialWelcome" ),
			( "Step2", "welcomeDialog", "TutorialFirstPizza" ),
			( "Step2", "showScoreDialog", "TutorialPhone" ),
			( "Step2", "showPhoneDialog", "TutorialPhoneStep" ),
			( "Step4", "startSauceDialog1", "TutorialSauce" ),
			( "Step4", "startSauceDialog2", "TutorialSauceStep" ),
			( "Step5", "saraDialog1", "TutorialSauceMixed" ),
			( "Step5", "saraDialog2", "TutorialNextSteps" ),
			( "Step7", "saraPreBaking", "TutorialBaking" ),
			( "Step7", "saraPostBaking", "TutorialPizzaDone" ),
			( "Step7", "showTableDialog", "TutorialTable" ),
			( "Step7", "showBonusDialog", "TutorialTableBonus" ),
			( "Step7", "equipedDialog", "TutorialTableDone" ),
			( "Step8", "saraDialog1", "TutorialTablet" ),
			( "Step8", "saraDialog2", "TutorialBlogDone" ),
			( "Step9", "saraDialog1", "TutorialPartyResult" ),
			( "Step10", "saraDialog2", "TutorialReward" ),
			( "Step10", "saraDialog3", "TutorialFirstPartyDone" ),
			( "Step11", "saraDialog1", "TutorialNextParty" ),
			( "Step11", "saraDialog2", "TutorialTapTablet" ),
			( "Step11", "recipesScreenDialog1", "TutorialRecipesBlock" ),
			( "Step11", "blogScreenDialog1", "TutorialBlogBlock" ),
			( "Step11", "blogScreenDialog2", "TutorialCollectBlog" ),
			( "Step11", "partyScreenDialog1", "TutorialPartyBlock" ),
			( "Step11", "partyScreenDialog2", "TutorialInviteGuests" ),
			( "Step11", "partyScreenDialog3", "TutorialChooseDish" ),
			( "Step11", "saraDialogFoodBag", "TutorialBestBag" ),
			( "Step11", "partyScreenDialog4", "TutorialPartyReady" ),
			( "Step11", "partyScreenDialog5", "TutorialGuestBonus" ),
			( "Step11", "partyScreenDialog6", "TutorialStartCooking" ),
			( "Step12", "saraDialog", "TutorialSecondPartyDone" ),
			( "Step13", "saraDialog", "TutorialQuests" ),
			( "Step13", "saraDialogHome", "TutorialQuestsBlock" ),
			( "Step13", "saraDialogQuests", "TutorialQuest" ),
			( "Step13", "saraDialogQuestSelect", "TutorialQuestObjective" ),
			( "Step14", "saraDialog", "TutorialQuestComplete" ),
			( "Step14", "saraDialogQuests", "TutorialQuestReward" ),
			( "Step14", "saraDialogQuestsComplete", "TutorialDone" ),
		};

		/// <summary>The steps' dialogs as the scene holds them: a line each, its key's text from the localizations, Sara at her first spot and pose.</summary>
		static void SaraDialogs( List<Component> steps )
		{
			foreach( var (step, dialog, key) in SaraLines )
			{
				var line = new Pelsara.Jalribex.Dialog.SaraDialogLine();
				SceneBuilder.Set( line, "key", key );
				var talk = new Pelsara.Jalribex.Dialog.SaraDialog();
				SceneBuilder.Set( talk, "lines", new[] { line } );
				SceneBuilder.Set( steps.Find( component => component.name == step ), dialog, talk );
			}
		}

		/// <summary>A prefab of the project's assets: registered with Resources (never alive itself; its clones are).</summary>
		static GameObject PrefabAsset( string name, params Type[] components )
		{
			var prefab = new GameObject( name );
			Resources.Register( "Prefabs/Minigames/" + name, prefab );
			foreach( var type in components ) prefab.AddComponent( type );
			return prefab;
		}

		/// <summary>A spawner of the scene that makes its prefab when the minigame asks for it.</summary>
		static Component Spawner( SceneBuilder builder, GameObject parent, string name, GameObject prefab, bool active = true )
		{
			return builder.Add( builder.Object( name, parent, active ), "Pelsara.Jalribex.General.PrefabSpawner", ( "prefab", prefab ), ( "autoSpawn", false ) );
		}

		/// <summary>The pile the products wait on, lined up by the product position controller.</summary>
		static Component Pile( SceneBuilder builder, GameObject area )
		{
			var products = builder.Object( "Products", area );
			return builder.Add( products, "Pelsara.Jalribex.Gameplay.Minigames.ProductPositionController", ( "pileLocation", builder.Object( "Pile", products ).transform ) );
		}

		/// <summary>
		/// The swipe minigames' parts (slicing, peeling, wrapping, rolling): their areas in the kitchen, found through the
		/// locator, with the tools the minigames bring in (knife, cutting board, rolling pin), and the swipe arrow their
		/// windows show.
		/// </summary>
		static void SwipeMinigames( SceneBuilder builder, Scene scene )
		{
			// The chef's knife: its slice clip calls OnSliceDown as the blade comes down.
			var knife = PrefabAsset( "ChefsKnife", typeof( Animation ) );
			var slice = new AnimationClip { name = "Slice", length = 0.5f };
			slice.AddEvent( new AnimationEvent { functionName = "OnSliceDown", time = 0.3f } );
			var knifeAnimation = knife.GetComponent<Animation>();
			knifeAnimation.clip = slice;
			knifeAnimation.playAutomatically = false;
			builder.Add( knife, "Pelsara.Jalribex.Gameplay.Minigames.Slicing.ChefsKnife",
				( "animation", knifeAnimation ), ( "genericParticles", PrefabAsset( "SliceParticles", typeof( ParticleSystem ) ) ) );
			var slicing = builder.Object( "SlicingArea", scene.Kitchen );
			builder.Add( slicing, "Pelsara.Jalribex.Gameplay.Minigames.Slicing.SlicingArea",
				( "knifeSpawner", Spawner( builder, slicing, "Knife", knife ) ),
				( "cuttingBoardSpawner", Spawner( builder, slicing, "CuttingBoard", PrefabAsset( "CuttingBoard" ) ) ),
				( "bowlsController", builder.Add( builder.Object( "Bowls", slicing ), "Pelsara.Jalribex.Gameplay.Minigames.Bowls.BowlsController" ) ),
				( "ingredientPosition", builder.Object( "Ingredient", slicing ).transform ),
				( "productPositionController", Pile( builder, slicing ) ) );
			// The tomato the sliced tomato names to slice: cut in three slices (a spot on it and the knife's place each), and its bowl.
			Component tomato = Prefab( builder, "Gameplay/Prefabs/TomatoToSlice", "Pelsara.Jalribex.Gameplay.Minigames.Slicing.Sliceable" );
			var slices = new List<Pelsara.Jalribex.Gameplay.Minigames.Slicing.SliceStep>();
			for( int i = 1; i <= 3; i++ )
			{
				var piece = builder.Object( "Slice" + i, tomato.gameObject, true, typeof( MeshRenderer ) );
				piece.GetComponent<MeshRenderer>().sharedMaterial = new Material( Shader.Find( "Sliceable" ) );
				slices.Add( (Pelsara.Jalribex.Gameplay.Minigames.Slicing.SliceStep)builder.Add( piece, "Pelsara.Jalribex.Gameplay.Minigames.Slicing.SliceStep", ( "slicePosition", 0.25f * i ), ( "knifeSliceTransform", piece.transform ) ) );
			}
			SceneBuilder.Set( tomato, "steps", slices );
			Prefab( builder, "Gameplay/Prefabs/TomatoBowl", "Pelsara.Jalribex.Gameplay.Minigames.Bowls.IngredientBowl" );

			var peeling = builder.Object( "PeelingArea", scene.Kitchen );
			builder.Add( peeling, "Pelsara.Jalribex.Gameplay.Minigames.Peeling.PeelingArea",
				( "peelLocation", builder.Object( "Peel", peeling ).transform ), ( "productPositionController", Pile( builder, peeling ) ) );
			var wrapping = builder.Object( "WrappingArea", scene.Kitchen );
			builder.Add( wrapping, "Pelsara.Jalribex.Gameplay.Minigames.Wrapping.WrappingArea",
				( "wrapLocation", builder.Object( "Wrap", wrapping ).transform ), ( "productPositionController", Pile( builder, wrapping ) ) );
			// The samosas' potato to peel (a swipe per peel step), the samosas to fold and the vegetarian sushi to wrap (a swipe per
			// arrow): each scrubs its clip as the swipes advance it.
			var potato = Prefab( builder, "Gameplay/Prefabs/PotatoToPeel", "Pelsara.Jalribex.Gameplay.Minigames.Peeling.PeelSteps" );
			SceneBuilder.Set( potato, "steps", new List<Pelsara.Jalribex.Gameplay.Minigames.Peeling.PeelSteps.PeelStep> {
				new Pelsara.Jalribex.Gameplay.Minigames.Peeling.PeelSteps.PeelStep { swipeArrowDirection = Pelsara.Jalribex.Gameplay.Minigames.SwipeArrowDirection.Down, angle = 30 },
				new Pelsara.Jalribex.Gameplay.Minigames.Peeling.PeelSteps.PeelStep { swipeArrowDirection = Pelsara.Jalribex.Gameplay.Minigames.SwipeArrowDirection.Left } } );
			var rolls = new[] { "SamosaToFold", "SushiToWrap" }.Select( roll => Prefab( builder, "Gameplay/Prefabs/" + roll, "Pelsara.Jalribex.Gameplay.Minigames.Wrapping.WrapSteps" ) ).ToList();
			foreach( var roll in rolls ) SceneBuilder.Set( roll, "swipeDirections", new List<Pelsara.Jalribex.Gameplay.Minigames.SwipeArrowDirection> {
				Pelsara.Jalribex.Gameplay.Minigames.SwipeArrowDirection.Up, Pelsara.Jalribex.Gameplay.Minigames.SwipeArrowDirection.Right } );
			foreach( var visual in rolls.Append( potato ) )
				( visual.GetComponent<Animation>() ?? visual.gameObject.AddComponent<Animation>() ).clip = new AnimationClip { name = visual.name + "Clip", length = 1f };

			// Rolling: the spot the dough is rolled on, and the rolling pin's movement (start and end of a pass, the pin).
			var rolling = builder.Object( "RollingArea", scene.Kitchen );
			builder.Add( builder.Object( "Dough", rolling ), "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
				( "locationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.RollingLocationIDs.DoughLocation ) );
			var pinMovement = PrefabAsset( "RollingPinMovement" );
			var pinPosition = new GameObject( "Pin" );
			pinPosition.transform.SetParent( pinMovement.transform, false );
			var pinStart = new GameObject( "Start" );
			pinStart.transform.SetParent( pinMovement.transform, false );
			pinStart.transform.localPosition = new Vector3( 0f, 0f, -0.15f );
			var pinEnd = new GameObject( "End" );
			pinEnd.transform.SetParent( pinMovement.transform, false );
			pinEnd.transform.localPosition = new Vector3( 0f, 0f, 0.15f );
			var pinSpawner = new GameObject( "PinSpawner" );
			pinSpawner.transform.SetParent( pinMovement.transform, false );
			builder.Add( pinMovement, "Pelsara.Jalribex.Gameplay.Minigames.Rolling.RollingPinMovement",
				( "rollingPinPosition", pinPosition.transform ), ( "startPinPosition", pinStart.transform ), ( "endPinPosition", pinEnd.transform ),
				( "rollingPinPrefabSpawner", builder.Add( pinSpawner, "Pelsara.Jalribex.General.PrefabSpawner", ( "prefab", PrefabAsset( "RollingPin" ) ), ( "autoSpawn", false ) ) ),
				( "flourCloudPrefab", PrefabAsset( "FlourCloud", typeof( ParticleSystem ) ).GetComponent<ParticleSystem>() ) );

			// The arrow the swipe windows show: it fills over the time the player has for the swipe.
			var arrow = PrefabAsset( "SwipeArrow", typeof( RectTransform ) );
			foreach( string image in new[] { "Arrow", "Fill" } )
				new GameObject( image, typeof( RectTransform ), typeof( UnityEngine.UI.Image ) ).transform.SetParent( arrow.transform, false );
			builder.Add( arrow, "Pelsara.Jalribex.Gameplay.Minigames.Rolling.SwipeArrowGUI",
				( "arrowImage", arrow.transform.Find( "Arrow" ).gameObject ), ( "fillImage", arrow.transform.Find( "Fill" ).gameObject ) );
			foreach( string window in new[] { "Peeling", "Wrapping", "Rolling" } )
			{
				Transform arrowController = scene.UI.transform.Find( window + "/arrowController" );
				UnityEngine.Object.DestroyImmediate( arrowController.Find( "swipeArrowPrefab" ).gameObject );
				SceneBuilder.Set( arrowController.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Minigames.SwipeArrowController" ) ), "swipeArrowPrefab", arrow );
			}
			// The feedback floaters the minigames show: a text per performance, and the finished floater at the end.
			var floaterPrefabs = new List<Pelsara.Jalribex.UI.Floaters.FloaterService.FloaterPrefab>();
			foreach( var type in Pelsara.Jalribex.UI.Floaters.FloaterType.Values )
				floaterPrefabs.Add( new Pelsara.Jalribex.UI.Floaters.FloaterService.FloaterPrefab { Type = type,
					Prefab = PrefabAsset( type.name + "Floater", typeof( RectTransform ), typeof( Pelsara.Jalribex.UI.Floaters.Floater ) ).GetComponent<Pelsara.Jalribex.UI.Floaters.Floater>() } );
			var floaterService = scene.UI.transform.Find( "Floaters" ).GetComponent<Pelsara.Jalribex.UI.Floaters.FloaterService>();
			SceneBuilder.Set( floaterService, "floaterPrefabs", floaterPrefabs.ToArray() );
			SceneBuilder.Set( floaterService, "finishedFloater", PrefabAsset( "FinishedFloater", typeof( RectTransform ), typeof( Pelsara.Jalribex.UI.Floaters.Floater ) ) );
			Component rollingWindow = scene.UI.transform.Find( "Rolling" ).GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Minigames.Rolling.Rolling" ) );
			SceneBuilder.Set( rollingWindow, "doughLocationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.RollingLocationIDs.DoughLocation );
			SceneBuilder.Set( rollingWindow, "radiusRingPrefab", PrefabAsset( "RadiusRing" ) );
			SceneBuilder.Set( rollingWindow, "rollingPinMovementSpawner", Spawner( builder, rolling, "PinMovement", pinMovement, false ) );
		}

		/// <summary>A spot of the kitchen reported to the locator under its id.</summary>
		static GameObject Spot( SceneBuilder builder, GameObject parent, Pelsara.Jalribex.Gameplay.Locations.LocationID id )
		{
			GameObject spot = builder.Object( id.name, parent );
			builder.Add( spot, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter", ( "locationID", id ) );
			return spot;
		}

		/// <summary>A device's power button: its collider (on while it takes input) and animator; the slot it turns on and off.</summary>
		static Component PowerButton( SceneBuilder builder, GameObject device, Component slot )
		{
			Component button = builder.Add( builder.Object( "PowerButton", device, true, typeof( BoxCollider ), typeof( Animator ) ), "Pelsara.Jalribex.Gameplay.Kitchen.PowerButton" );
			SceneBuilder.Set( slot, "powerButton", button );
			return button;
		}

		/// <summary>A device holding liquid: the liquid's renderer and the plane its surface is measured on.</summary>
		static void Liquid( SceneBuilder builder, GameObject device )
		{
			var liquid = builder.Object( "Liquid", device, true, typeof( MeshRenderer ) );
			liquid.GetComponent<MeshRenderer>().sharedMaterial = new Material( Shader.Find( "Standard" ) );
			builder.Add( device, "Pelsara.Jalribex.Gameplay.Minigames.ProductComposer.LiquidContainerController",
				( "liquidContentRenderer", liquid ), ( "liquidContentTransform", liquid.transform ),
				( "colliderPlane", builder.Object( "Plane", device, true, typeof( MeshCollider ) ) ) );
		}

		/// <summary>
		/// The passive minigames' parts: the spots the dishes are brought to and from, the kitchen window the dish
		/// rests in, the fridge's and oven's trays, the stove's burner, the oven and stove timers, the devices' power
		/// buttons and liquids, and the chalk lines that tell the player to turn a device on or off.
		/// </summary>
		static void PassiveMinigameStations( SceneBuilder builder, Scene scene )
		{
			var spots = builder.Object( "Spots", scene.Kitchen );
			foreach( var id in new Pelsara.Jalribex.Gameplay.Locations.LocationID[] { Pelsara.Jalribex.Gameplay.Locations.LocationID.RestingLocationIDs.DishSpawn,
				Pelsara.Jalribex.Gameplay.Locations.LocationID.RestingLocationIDs.DishTarget, Pelsara.Jalribex.Gameplay.Locations.LocationID.RefrigeratingLocationIDs.FridgeProductSpawn,
				Pelsara.Jalribex.Gameplay.Locations.LocationID.BakingLocationIDs.OvenProductSpawn, Pelsara.Jalribex.Gameplay.Locations.LocationID.BoilingLocationIDs.StoveDishSpawn } )
				Spot( builder, spots, id );
			builder.Add( builder.Object( "KitchenWindow", scene.Kitchen, true, typeof( Animator ) ), "Pelsara.Jalribex.Gameplay.Minigames.Resting.KitchenEnvironmentWindow",
				( "locationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.RestingLocationIDs.KitchenWindow ) );

			// The chalk lines: their text prefab and the two spots they are written at.
			var chalkText = PrefabAsset( "ChalkText" );
			var label = new GameObject( "Label", typeof( RectTransform ), typeof( UnityEngine.UI.Text ) );
			label.transform.SetParent( chalkText.transform, false );
			var chalk = builder.Object( "Chalk", scene.Kitchen );
			builder.Add( chalk, "Pelsara.Jalribex.Chalk.ChalkSystem",
				( "chalkTextPrefab", builder.Add( chalkText, "Pelsara.Jalribex.Chalk.ChalkText", ( "labelText", label ) ) ),
				( "anchors", new[] { builder.Object( "Top", chalk ).transform, builder.Object( "Bottom", chalk ).transform } ) );

			Transform kitchen = scene.Kitchen.transform;
			// The fridge's and oven's tray, each placing its dish on itself.
			var fridge = kitchen.Find( "Fridge" ).gameObject;
			var fridgeTray = builder.Object( "Tray", fridge );
			builder.Add( fridgeTray, "Pelsara.Jalribex.Gameplay.Kitchen.TrayBase", ( "placementTarget", fridgeTray.transform ) );
			Component fridgeScript = fridge.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Kitchen.Fridge.Fridge" ) );
			SceneBuilder.Set( fridgeScript, "trays", new[] { fridgeTray } );
			SceneBuilder.Set( fridgeScript, "animator", fridge.GetComponent<Animator>() ?? fridge.AddComponent<Animator>() );
			var oven = kitchen.Find( "Oven" ).gameObject;
			Component ovenScript = oven.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Kitchen.Oven.Oven" ) );
			var ovenTray = builder.Object( "Tray", oven );
			builder.Add( ovenTray, "Pelsara.Jalribex.Gameplay.Kitchen.Oven.OvenTray", ( "placementTarget", ovenTray.transform ) );
			var ovenTimer = builder.Object( "Timer", oven );
			SceneBuilder.Set( ovenScript, "trays", new[] { ovenTray } );
			SceneBuilder.Set( ovenScript, "doorPivot", builder.Object( "Door", oven ).transform );
			SceneBuilder.Set( ovenScript, "ovenTimer", builder.Add( ovenTimer, "Pelsara.Jalribex.Gameplay.Kitchen.Oven.OvenTimer",
				( "timerText", builder.Object( "Text", ovenTimer, true, typeof( RectTransform ), typeof( UnityEngine.UI.Text ) ) ) ) );
			PowerButton( builder, oven, builder.Add( oven, "Pelsara.Jalribex.Gameplay.Kitchen.EquipmentSlot" ) );
			// The pizza going in and coming out (missing art: a blank prefab each, the products name them).
			foreach( string pizza in new[] { "PizzaTopped", "BakedPizza" } ) Resources.Register( "Gameplay/Prefabs/" + pizza, new GameObject( pizza ) );

			// The stove's burner: the pan sits on it, its flames burn while it is on.
			var stove = kitchen.Find( "Stove" ).gameObject;
			var burner = builder.Object( "Burner", stove );
			Component burnerScript = builder.Add( burner, "Pelsara.Jalribex.Gameplay.Kitchen.Stove.Burner",
				( "panOrientation", burner.transform ), ( "burnerFlames", builder.Object( "Flames", burner ) ) );
			PowerButton( builder, burner, burnerScript );
			var stoveTimer = builder.Object( "Timer", stove );
			Component stoveScript = stove.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Kitchen.Stove.Stove" ) );
			SceneBuilder.Set( stoveScript, "burners", new List<Pelsara.Jalribex.Gameplay.Kitchen.Stove.Burner> { (Pelsara.Jalribex.Gameplay.Kitchen.Stove.Burner)burnerScript } );
			SceneBuilder.Set( stoveScript, "ovenTimer", builder.Add( stoveTimer, "Pelsara.Jalribex.Gameplay.Kitchen.Oven.OvenTimer",
				( "timerText", builder.Object( "Text", stoveTimer, true, typeof( RectTransform ), typeof( UnityEngine.UI.Text ) ) ) ) );
			// The pan the boiled products name (their composition): the pan visual with its liquid, put on the burner.
			var pan = PrefabAsset( "Pan" );
			Liquid( builder, pan );
			builder.Add( pan, "Pelsara.Jalribex.Gameplay.Minigames.Visuals.PanVisuals", ( "pan", pan.transform.Find( "Liquid" ).gameObject ) );
			var inPan = new GameObject( "InPan" );
			Resources.Register( "Gameplay/Prefabs/InPan", inPan );
			builder.Add( inPan, "Pelsara.Jalribex.Gameplay.Minigames.ProductComposer.PanCompositionController", ( "panPrefab", pan ), ( "liquidMaterial", new Material( Shader.Find( "Standard" ) ) ) );
			// The blended products' composition in the blender, its processed content's material.
			SceneBuilder.Set( Prefab( builder, "Gameplay/Prefabs/InBlender", "Pelsara.Jalribex.Gameplay.Minigames.ProductComposer.BlendingCompositionController" ),
				"processedMaterial", new Material( Shader.Find( "Standard" ) ) );

			// The processor, the blender and the mixer: tapped to be shown, their liquid, power button and parts.
			foreach( var (name, button) in new[] { ( "Processor", Pelsara.Jalribex.Gameplay.Locations.Buttons.EnvironmentButtonID.Processing ),
				( "Blender", Pelsara.Jalribex.Gameplay.Locations.Buttons.EnvironmentButtonID.Blender ), ( "Mixer", Pelsara.Jalribex.Gameplay.Locations.Buttons.EnvironmentButtonID.Mixing ) } )
			{
				var device = kitchen.Find( name ).gameObject;
				Liquid( builder, device );
				if( device.GetComponent<Collider>() == null ) device.AddComponent<BoxCollider>();
				SceneBuilder.Set( device.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.UI.Environment.MinigameEnvironmentButton" ) ), "environmentButtonID", button );
				PowerButton( builder, device, device.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Kitchen.EquipmentSlot" ) ) ?? builder.Add( device, "Pelsara.Jalribex.Gameplay.Kitchen.EquipmentSlot" ) );
				Component script = device.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Kitchen.LiquidContainerEquipment" ) );
				SceneBuilder.Set( script, "contents", builder.Object( "Contents", device ).transform );
				if( name == "Mixer" )
				{
					SceneBuilder.Set( script, "animator", device.GetComponent<Animator>() ?? device.AddComponent<Animator>() );
					foreach( var (field, value) in new[] { ( "startBool", "Start" ), ( "stopBool", "Stop" ), ( "stopState", "Stop" ) } ) SceneBuilder.Set( script, field, value );
					continue;
				}
				var processed = builder.Object( "Processed", device, true, typeof( MeshRenderer ) );
				foreach( var (field, value) in new (string, object)[] { ( "lidTransform", builder.Object( "Lid", device ).transform ), ( "bladesTransform", builder.Object( "Blades", device ).transform ),
					( "processedContent", processed ), ( "processedTopJointTransform", builder.Object( "Top", device ).transform ) } )
					SceneBuilder.Set( script, field, value );
			}
		}

		/// <summary>
		/// The dish inventory's popup for serving a stored dish (UI/Inventory, the twin the game opens) with its list's row,
		/// a view per slot state; the table customization's camera spots, over the table and the whole table.
		/// </summary>
		static void BuildInventory( SceneBuilder builder, Scene scene )
		{
			var serving = builder.Object( "InventorySelectPopupWindow", scene.UI, true, typeof( RectTransform ) );
			builder.Add( serving, "Pelsara.Framework.UserInterface.Window", ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Popup" ) ) );
			builder.Fill( builder.Add( serving, "Pelsara.Jalribex.UI.Inventory.InventorySelectPopupWindow" ), 3 );
			RowStates( builder, scene.UI.transform.Find( "InventorySelectPopupWindow/dishGUIs/itemTemplate" ), "Pelsara.Jalribex.UI.Inventory.DishGUIState", "Empty", "Full", "Purchasable", "Scored" );
			SceneBuilder.Set( scene.UI.transform.Find( "InventorySelectPopupWindow/dishGUIs/itemTemplate/Purchasable" ).GetComponents<MonoBehaviour>()[0], "dishInventoryWindow",
				scene.UI.transform.Find( "InventoryWindow" ) );

			Component customization = scene.UI.transform.Find( "TableCustomizationWindow" ).GetComponent<Window>();
			// Its camera spots over the table: the overview it opens on, the full view, and the close-ups its categories name.
			var closeUpIDs = Pelsara.Jalribex.Gameplay.Locations.LocationID.CameraIDs.SectionCloseUpIDs.Values;
			var closeUps = new[] { closeUpIDs.First( id => id.name == "TableOverview" ), closeUpIDs.First( id => id.name == "TableFullView" ),
				closeUpIDs.First( id => id.name == "TablePlate" ), closeUpIDs.First( id => id.name == "TableCenterPiece" ) };
			for( int i = 0; i < closeUps.Length; i++ )
			{
				var closeUp = closeUps[i];
				var spot = builder.Object( "Camera" + closeUp.name, scene.Kitchen.transform.Find( "TableVisuals" ).gameObject );
				spot.transform.localPosition = new Vector3( 0f, 1f + i, -3f + i * 0.5f );
				spot.transform.localRotation = Quaternion.Euler( 30f + i * 10f, 0f, 0f );
				builder.Add( spot, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
					( "component", builder.Add( spot, "Pelsara.Jalribex.Camera.CameraPositionComponent" ) ), ( "locationID", closeUp ) );
			}
			// The utensils' model the storage's utensils tab pictures: missing art, one blank prefab.
			Resources.Register( "Gameplay/Prefabs/Utensil", new GameObject( "Utensil" ) );
			// The storage's utensil row: a view per utensil state.
			RowStates( builder, scene.UI.transform.Find( "InventoryWindow/Utensils/utensilGuis/itemTemplate" ), "Pelsara.Jalribex.UI.Inventory.InventoryUtensilGUIState", "Locked", "Owned", "Purchasable" );
			// The buy popup's conversion of gems to missing coins (it unloads its picture when the popup closes).
			builder.Fill( builder.Add( builder.Object( "BuyCoinsForGems", scene.UI ), "Pelsara.Jalribex.UI.Shop.BuyCoinsForGems" ), 0 );
			SceneBuilder.Set( customization, "tableFocusPoint", closeUps[0] );
			SceneBuilder.Set( customization, "tableFullView", closeUps[1] );
		}

		/// <summary>
		/// What shows over the kitchen: the phone with its notifications, Sara's overlay with her
		/// spots and text boxes, and the dinner party's choice between a stored dish and cooking one.
		/// </summary>
		static void BuildOverlays( SceneBuilder builder, Scene scene )
		{
			// The phone at the side, hidden off screen until it slides in; its notification list inside it.
			var phone = builder.Object( "Phone", scene.UI, true, typeof( RectTransform ) );
			builder.Fill( builder.Add( phone, "Pelsara.Jalribex.UI.Phone.PhoneGUI", ( "shownPosition", new Vector2( -200f, 0f ) ), ( "hiddenPosition", new Vector2( 200f, 0f ) ) ), 2 );
			// The step row is a template, authored hidden, its progress bar shown only while its step runs.
			builder.Fill( phone.transform.Find( "phoneRecipeStepGuis/itemTemplate/progressTimer" ).GetComponent<Pelsara.Jalribex.UI.Phone.RecipeSteps.PhoneRecipeInProgressTimer>(), 0 );
			phone.transform.Find( "phoneRecipeStepGuis/itemTemplate/progressTimer" ).gameObject.SetActive( false );
			phone.transform.Find( "phoneRecipeStepGuis/itemTemplate" ).gameObject.SetActive( false );
			builder.Fill( builder.Add( builder.Object( "ActionCenter", phone.transform.Find( "phone" ).gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Phone.Notification.PhoneActionCenter" ), 1 );
			// The live event's badge in the kitchen's navigation: it registers with the live event as the window initializes and
			// shows while an event runs.
			builder.Fill( builder.Add( builder.Object( "LiveEventGUI", scene.UI.transform.Find( "NavigationWindow" ).gameObject, true, typeof( RectTransform ) ), "LiveEventGUI" ), 1 );

			// Sara's overlay: her root and camera, a spot off and on screen for each position, a text box for each side.
			var sara = builder.Object( "SaraUIOverlay", scene.UI, true, typeof( RectTransform ) );
			Component overlay = builder.Add( sara, "Pelsara.Jalribex.UI.Sara.SaraUIOverlay" );
			var positions = new List<Component>();
			foreach( string position in new[] { "Right", "Left", "Intro" } )
			{
				Component spot = builder.Add( builder.Object( position, sara ), "Pelsara.Jalribex.UI.Sara.SaraUIPosition",
					( "textboxPosition", Enum.Parse( SceneBuilder.GameType( "Pelsara.Jalribex.UI.Sara.SaraUITextboxPosition" ), position == "Intro" ? "Center" : position ) ) );
				builder.Fill( spot, 0 );
				spot.transform.Find( "saraOutsideScreenPosition" ).localPosition = new Vector3( position == "Left" ? -1500f : 1500f, 0f, 0f );
				spot.transform.Find( "saraInsideScreenPosition" ).localPosition = new Vector3( position == "Left" ? -400f : 400f, 0f, 0f );
				positions.Add( spot );
			}
			var textboxes = new List<Component>();
			foreach( string side in new[] { "Left", "Center", "Right" } )
			{
				Component textbox = builder.Add( builder.Object( "Textbox" + side, sara, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Sara.SaraUITextbox" );
				builder.Fill( textbox, 0 );
				textboxes.Add( textbox );
			}
			SceneBuilder.Set( overlay, "saraUIPositions", positions.ToArray() );
			SceneBuilder.Set( overlay, "saraUITextboxes", textboxes.ToArray() );
			builder.Fill( overlay, 1 );
			// Her model is the sub-prefab's copy of its prefab, made when it wakes (no copy is kept in the scene).
			Transform animator = sara.transform.Find( "saraAnimatorSubPrefab" );
			UnityEngine.Object.DestroyImmediate( animator.Find( "instance" ).gameObject );
			SceneBuilder.Set( animator.GetComponent<Pelsara.Jalribex.Gameplay.Characters.SaraAnimatorSubPrefab>(), "instance", null );

			// The dinner party's dish choice (a stored dish or cooking one), and the stored dish list it opens.
			foreach( string popup in new[] { "DinnerPartySelect.DinnerPartySelectPopupWindow", "DishInventory.InventorySelectPopupWindow" } )
			{
				var popupObject = builder.Object( popup.Replace( '.', '_' ), scene.UI, true, typeof( RectTransform ) );
				builder.Add( popupObject, "Pelsara.Framework.UserInterface.Window", ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Popup" ) ) );
				builder.Fill( builder.Add( popupObject, "Pelsara.Jalribex.UI." + popup ), 3 );
			}
			RowStates( builder, scene.UI.transform.Find( "DishInventory_InventorySelectPopupWindow/dishGUIs/itemTemplate" ), "Pelsara.Jalribex.UI.DishInventory.DishGUIState", "Empty", "Full", "Purchasable", "Scored" );
			SceneBuilder.Set( scene.UI.transform.Find( "DishInventory_InventorySelectPopupWindow/dishGUIs/itemTemplate/Purchasable" ).GetComponents<MonoBehaviour>()[0], "dishInventoryWindow",
				scene.UI.transform.Find( "DishInventoryWindow" ) );
			// The navigation's popup of a station's steps (a grouped icon hides itself while it is open): one beside the icons, hidden
			// until a grouped icon opens it, and its link to the navigation that moves the camera to the station.
			Transform navigation = scene.UI.transform.Find( "NavigationWindow" ), stepsPopup = navigation.Find( "groupedProductIconTemplate/groupedProductStatusGUI" );
			stepsPopup.SetParent( navigation, false );
			stepsPopup.gameObject.SetActive( false );
			SceneBuilder.Set( stepsPopup.GetComponent<Pelsara.Jalribex.UI.Navigation.GroupedProductPopupGUI>(), "navigationWindow", navigation );
		}

		/// <summary>
		/// The ingredient sorting's shelf spots and the grating area (the grater's particles, the grated pile, the products'
		/// pile), each found through the locator; the sorting window's target bar with the slot prefab it spawns; the star
		/// slots of both windows' score widgets; the carrot prefab the grated carrot names and the ingredients' blank model.
		/// </summary>
		static void SortingAndGratingStations( SceneBuilder builder, Scene scene )
		{
			var shelf = builder.Object( "SortingShelf", scene.Kitchen );
			var spots = new List<Component>();
			for( int i = 0; i < 30; i++ )
				spots.Add( builder.Add( builder.Object( "Spot" + i, shelf, false, typeof( BoxCollider ) ), "Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting.IngredientSpot" ) );
			builder.Add( shelf, "Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting.IngredientSpotsController", ( "spots", spots.ToArray() ) );

			var grating = builder.Object( "GratingArea", scene.Kitchen );
			var particles = builder.Object( "Particles", grating, true, typeof( ParticleSystem ), typeof( MeshRenderer ) );
			var pile = builder.Object( "GratedPile", grating, false, typeof( MeshRenderer ) );
			foreach( var renderer in new[] { particles, pile } ) renderer.GetComponent<MeshRenderer>().sharedMaterial = new Material( Shader.Find( "Standard" ) );
			builder.Add( grating, "Pelsara.Jalribex.Gameplay.Minigames.Grating.GratingArea",
				( "ingredientPosition", builder.Object( "Ingredient", grating ).transform ), ( "gratingParticles", particles ), ( "particlesRenderer", particles ),
				( "gratedPile", pile ), ( "productPositionController", Pile( builder, grating ) ) );
			Prefab( builder, "Gameplay/Prefabs/CarrotToGrate", "Pelsara.Jalribex.Gameplay.Minigames.Grating.Gratable" );
			// The ingredients' model on the shelves: missing art, one blank prefab.
			Resources.Register( "Gameplay/Prefabs/Ingredient", new GameObject( "Ingredient" ) );

			// The bar's slot: the ingredient's picture and the tick shown once it is found, 100 wide.
			var slot = PrefabAsset( "TargetIngredient", typeof( RectTransform ) );
			( (RectTransform)slot.transform ).sizeDelta = new Vector2( 100f, 100f );
			var icon = new GameObject( "Icon", typeof( RectTransform ), typeof( UnityEngine.UI.RawImage ) );
			icon.transform.SetParent( slot.transform, false );
			var mark = new GameObject( "FoundMark", typeof( RectTransform ) );
			mark.transform.SetParent( slot.transform, false );
			builder.Add( slot, "Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting.TargetIngredientGUI", ( "icon", icon ), ( "foundMark", mark ) );
			Transform bar = scene.UI.transform.Find( "IngredientSorting/targetIngredientsGUI" );
			if( bar != null )
			{
				UnityEngine.Object.DestroyImmediate( bar.Find( "ingredientPrefab" ).gameObject );
				SceneBuilder.Set( bar.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting.MultipleTargetIngredientGUI" ) ), "ingredientPrefab", slot );
			}
			foreach( string window in new[] { "IngredientSorting", "Grating" } )
			{
				Transform windowObject = scene.UI.transform.Find( window );
				if( windowObject != null )
					foreach( MonoBehaviour script in windowObject.GetComponentsInChildren<MonoBehaviour>( true ) ) FillSlots( builder, script );
			}
		}

		/// <summary>
		/// The combining and chopping minigames' parts: the spots a product is put together on and moves out to, the
		/// chopping board (the product's spot, the bowls the pieces fall into, the pile), each found through the locator;
		/// the combining window's own score settings (no sheet holds them); the star slots of both windows' score widgets;
		/// the mozzarella prefab to chop and its bowl that the chopped mozzarella names.
		/// </summary>
		static void CombiningAndChoppingStations( SceneBuilder builder, Scene scene )
		{
			var combining = builder.Object( "CombiningArea", scene.Kitchen );
			Spot( builder, combining, Pelsara.Jalribex.Gameplay.Locations.LocationID.CombiningLocationIDs.ComposePosition );
			Spot( builder, combining, Pelsara.Jalribex.Gameplay.Locations.LocationID.CombiningLocationIDs.MoveOutPosition ).transform.localPosition = new Vector3( 0.5f, 0f, 0f );
			var chopping = builder.Object( "ChoppingArea", scene.Kitchen );
			builder.Add( chopping, "Pelsara.Jalribex.Gameplay.Minigames.Chopping.ChoppingArea",
				( "ingredientPosition", builder.Object( "Ingredient", chopping ).transform ),
				( "bowlsController", builder.Add( builder.Object( "Bowls", chopping ), "Pelsara.Jalribex.Gameplay.Minigames.Bowls.BowlsController" ) ),
				( "productPositionController", Pile( builder, chopping ) ) );
			Prefab( builder, "Gameplay/Prefabs/MozzarellaToChop", "Pelsara.Jalribex.Gameplay.Minigames.Chopping.Choppable" );
			Prefab( builder, "Gameplay/Prefabs/MozzarellaBowl", "Pelsara.Jalribex.Gameplay.Minigames.Bowls.IngredientBowl" );

			Transform combiningWindow = scene.UI.transform.Find( "Combining" );
			if( combiningWindow != null )
				SceneBuilder.Set( combiningWindow.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Minigames.Combining.Combining" ) ), "scoreSettings", JsonUtility.FromJson<Pelsara.Jalribex.Sheets.TimeBasedScoreSettings>(
					"{\"minimalActionDuration\": 0.5, \"threeStarFactor\": 1.5, \"twoStarFactor\": 2.0, \"oneStarFactor\": 3.0, \"gameOverFactor\": 4.0, \"maximumScore\": 100}" ) );
			// Each window carries its minigame's ID (a tutorial step waits for the window of the minigame that started).
			foreach( var id in new[] { Pelsara.Jalribex.Gameplay.Minigames.MinigameID.Combining, Pelsara.Jalribex.Gameplay.Minigames.MinigameID.Chopping } )
			{
				Transform windowObject = scene.UI.transform.Find( id.name );
				if( windowObject == null ) continue;
				SceneBuilder.Set( windowObject.GetComponent<Window>(), "windowId", id );
				foreach( MonoBehaviour script in windowObject.GetComponentsInChildren<MonoBehaviour>( true ) ) FillSlots( builder, script );
			}
		}

		/// <summary>A list row's views, one per state (classes named state + name), in place of the placeholder the fill made.</summary>
		static void RowStates( SceneBuilder builder, Transform row, string state, params string[] names )
		{
			UnityEngine.Object.DestroyImmediate( row.Find( "guiStates0" ).gameObject );
			var states = new List<Component>();
			foreach( string name in names )
			{
				Component view = builder.Add( builder.Object( name, row.gameObject, true, typeof( RectTransform ) ), state + name );
				builder.Fill( view, 1 );
				states.Add( view );
			}
			SceneBuilder.Set( row.GetComponents<MonoBehaviour>()[0], "guiStates", states.ToArray() );
		}

		/// <summary>
		/// The start as the engine does it: builds and loads the scene, runs the [RuntimeInitializeOnLoadMethod]
		/// methods, then runs frames (30 a second) until the player is loaded, and the given frames once the UI has woken.
		/// </summary>
		public static Scene Boot( int frames = 90 )
		{
			// As the engine does: the BeforeSceneLoad methods (the enum registry's load...) before the scene's objects are
			// made, the AfterSceneLoad ones once they are awake.
			RegisterPrefabs();
			int before = RunRuntimeInitializeMethods( RuntimeInitializeLoadType.BeforeSceneLoad );
			var scene = Build();
			scene.Initializers = before + RunRuntimeInitializeMethods( RuntimeInitializeLoadType.AfterSceneLoad );
			// The kitchen's UI loads once the saved player is there, as the game's scene loads after its loading scene. The device is
			// online: a player with no save waits for the backend, which never answers here, so the game's own fallback makes a new
			// one after 600 frames.
			while( Pelsara.Jalribex.PlayerData.LocalPlayer.Instance == null ) EngineLoop.Frame( FrameTime );
			scene.UI.SetActive( true );
			EngineLoop.Frames( frames, FrameTime );
			return scene;
		}

		/// <summary>
		/// The prefabs the project's assets name by Resources path (Resources/Rewards/BoxVisuals, Resources/TableVisuals/Tables),
		/// as their prefab files hold them: registered before the assets that name them load.
		/// </summary>
		static void RegisterPrefabs()
		{
			var builder = new SceneBuilder();
			// The reward box: its animator plays shake, show and open.
			var box = new GameObject( "RewardBox" );
			Resources.Register( "Rewards/RewardBox", box );
			box.AddComponent<Animator>();
			builder.Add( box, "Pelsara.Jalribex.Rewards.RewardBoxController" );
			// The wooden table with its highlight animator.
			var table = new GameObject( "WoodTable" );
			Resources.Register( "TableVisuals/Tables/WoodTable", table );
			builder.Fill( builder.Add( table, "Pelsara.Jalribex.TableVisuals.TableConfig" ), 0 );
		}

		/// <summary>The game's static [RuntimeInitializeOnLoadMethod] methods of one load type; an exception is logged as Unity does.</summary>
		static int RunRuntimeInitializeMethods( RuntimeInitializeLoadType loadType )
		{
			int count = 0;
			foreach( var type in typeof( WindowManager ).Assembly.GetTypes() )
				foreach( var method in type.GetMethods( System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly ) )
				{
					var attribute = (RuntimeInitializeOnLoadMethodAttribute)Attribute.GetCustomAttribute( method, typeof( RuntimeInitializeOnLoadMethodAttribute ) );
					if( attribute == null || attribute.loadType != loadType || method.GetParameters().Length != 0 || method.ContainsGenericParameters ) continue;
					count++;
					try { method.Invoke( null, null ); }
					catch( System.Reflection.TargetInvocationException e ) { Debug.LogException( e.InnerException ); }
				}
			return count;
		}

		/// <summary>
		/// The kneading board and the colander of the kitchen, each reporting its location, and the prefabs the dough,
		/// strained, whisked and pasta products name (the project's prefab assets, blank but for their scripts).
		/// </summary>
		static void DoughAndColanderStations( SceneBuilder builder, GameObject kitchen, List<Component> minigames )
		{
			// The score and star widgets of these games' windows hold a placeholder in each of their star slots.
			foreach( Component window in minigames )
				if( window.GetType().Namespace.EndsWith( ".Kneading" ) || window.GetType().Namespace.EndsWith( ".Straining" )
					|| window.GetType().Namespace.EndsWith( ".Whisking" ) || window.GetType().Namespace.EndsWith( ".PastaMaking" ) )
					foreach( MonoBehaviour script in window.GetComponentsInChildren<MonoBehaviour>( true ) )
						FillSlots( builder, script );

			var kneading = builder.Object( "KneadingArea", kitchen );
			builder.Add( kneading, "Pelsara.Jalribex.Gameplay.Minigames.Kneading.KneadingArea", ( "doughTransform", builder.Object( "DoughSpot", kneading ).transform ) );
			// The colander swings in its area: the moving part, the plane the finger drags on, the clips it enters and leaves with.
			var straining = builder.Object( "StrainingArea", kitchen, true, typeof( Animation ) );
			builder.Add( straining, "Pelsara.Jalribex.Gameplay.Minigames.Straining.StrainingArea",
				( "animationTransform", builder.Object( "Colander", straining ).transform ),
				( "enterExitAnimation", straining ),
				( "enterClip", new AnimationClip { name = "ColanderEnter", length = 0.5f } ),
				( "exitClip", new AnimationClip { name = "ColanderExit", length = 0.5f } ),
				( "touchPlane", builder.Object( "TouchPlane", straining, true, typeof( MeshCollider ) ) ) );
			// The colander swings along the kitchen's z axis (its area's x): its touch plane stands across that way, a quad mesh.
			straining.transform.rotation = Quaternion.Euler( 0f, -90f, 0f );
			TouchSurface( straining.transform.Find( "TouchPlane" ) ).GetComponent<MeshCollider>().sharedMesh = new Mesh { bounds = new Bounds( Vector3.zero, new Vector3( 1f, 1f, 0f ) ) };
			CloseUp( builder, kitchen, "ButtonStraining", straining, new Vector3( 1.5f, 0f, 0f ) );
			// The whisking bowl's whisk names its animator's states; the finger stirs on the bowl's top, seen from above.
			var bowl = kitchen.transform.Find( "WhiskingBowl" );
			if( bowl != null )
			{
				foreach( var (field, value) in new (string, object)[] { ( "whiskOutsideParameter", "WhiskOutside" ), ( "whiskNormalState", "WhiskNormal" ), ( "whiskOutsideState", "WhiskOutside" ), ( "maxWhiskMoveRadius", 0.1f ) } )
					SceneBuilder.Set( bowl.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Minigames.Whisking.WhiskingBowl" ) ), field, value );
				TouchSurface( bowl.Find( "touchSurface" ) ).GetComponent<BoxCollider>().size = new Vector3( 0.6f, 0f, 0.6f );
				// Its removable bowl, taken away to be emptied once the batter is whisked.
				builder.Fill( builder.Add( bowl.gameObject, "Pelsara.Jalribex.Gameplay.Kitchen.EquipmentBowlController" ), 1 );
				CloseUp( builder, kitchen, "WhiskingBowl", bowl.gameObject, new Vector3( 0f, 1f, 1.2f ) );
			}
			// The pasta machine's crank turns in the kitchen's z-y plane: its touch disc lies in that plane, seen from the side.
			var pasta = kitchen.transform.Find( "PastaMachine" );
			if( pasta != null )
			{
				TouchSurface( pasta.Find( "touchCollider" ) ).GetComponent<BoxCollider>().size = new Vector3( 0f, 0.6f, 0.6f );
				CloseUp( builder, kitchen, "PastaMachine", pasta.gameObject, new Vector3( -1.5f, 0f, 0f ) );
			}

			// The kneaded dough is the dough rolled flat next (the rolling game spawns its input's visual).
			builder.Add( Prefab( builder, "Gameplay/Prefabs/Dough", "Pelsara.Jalribex.Gameplay.Minigames.Kneading.KneadableDough" ).gameObject, "Pelsara.Jalribex.Gameplay.Minigames.Rolling.RollableDough" );
			var strainable = Prefab( builder, "Gameplay/Prefabs/TomatoInColander", "Pelsara.Jalribex.Gameplay.Minigames.Straining.Strainable" );
			if( strainable != null )
			{
				var flow = new GameObject( "Flow" ).AddComponent<ParticleSystem>();
				flow.transform.SetParent( strainable.transform, false );
				SceneBuilder.Set( strainable, "strainingAnimator", strainable.gameObject.AddComponent<Animator>() );
				SceneBuilder.Set( strainable, "particleSystems", new[] { flow } );
				SceneBuilder.Set( strainable, "particleEmissionCurve", AnimationCurve.Linear( 0f, 0f, 1f, 20f ) );
			}
			SceneBuilder.Set( Prefab( builder, "Gameplay/Prefabs/BatterInBowl", "Pelsara.Jalribex.Gameplay.Minigames.Whisking.WhiskingCompositionController" ),
				"liquidMaterial", new Material( Shader.Find( "Standard" ) ) );
		}

		/// <summary>A surface the minigame's finger rays hit: on the gameplay layer.</summary>
		static Transform TouchSurface( Transform surface )
		{
			surface.gameObject.layer = Layers.GAMEPLAY;
			return surface;
		}

		/// <summary>A station's close-up, looking at it from an offset: the camera spot its button takes the camera to (within the rays' reach).</summary>
		static void CloseUp( SceneBuilder builder, GameObject kitchen, string button, GameObject station, Vector3 offset )
		{
			GameObject spot = builder.Object( "CloseUp", station );
			spot.transform.position = station.transform.position + offset;
			spot.transform.rotation = Quaternion.LookRotation( -offset );
			var environmentButton = (Pelsara.Jalribex.UI.Environment.EnvironmentButton)kitchen.transform.Find( button ).GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.UI.Environment.EnvironmentButton" ) );
			SceneBuilder.Set( environmentButton, "cameraPosition", builder.Add( spot, "Pelsara.Jalribex.Camera.CameraPositionComponent" ) );
			// Its section's overview, where a phone step takes the camera, sees it from the close-up (each such view facing its own way).
			Transform overview = kitchen.transform.Find( "Camera" + ( (Pelsara.Jalribex.Gameplay.Locations.Buttons.EnvironmentButtonID)environmentButton.LocationID ).SeenInSectionOverviewID.name );
			overview.position = spot.transform.position;
			overview.rotation = spot.transform.rotation;
		}

		/// <summary>Each empty slot of a script's serialized arrays of components (stars, their holders, particles) gets a placeholder child.</summary>
		static void FillSlots( SceneBuilder builder, MonoBehaviour script )
		{
			for( Type type = script.GetType(); type != typeof( MonoBehaviour ); type = type.BaseType )
				foreach( var field in type.GetFields( System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly ) )
				{
					Type element = field.FieldType.GetElementType();
					if( element == null || !typeof( Component ).IsAssignableFrom( element ) || !field.IsDefined( typeof( SerializeField ), false ) || !( field.GetValue( script ) is Array slots ) ) continue;
					for( int i = 0; i < slots.Length; i++ )
						if( slots.GetValue( i ) as UnityEngine.Object == null )
						{
							GameObject slot = builder.Object( field.Name + i, script.gameObject, true, typeof( RectTransform ) );
							slots.SetValue( slot.GetComponent( element ) ?? slot.AddComponent( element ), i );
						}
				}
		}

		/// <summary>A prefab asset at a Resources path with the script of the class named, its content filled; null while the class is out.</summary>
		static Component Prefab( SceneBuilder builder, string path, string className )
		{
			var prefab = new GameObject( path.Substring( path.LastIndexOf( '/' ) + 1 ) );
			Resources.Register( path, prefab );
			Component script = builder.Add( prefab, className );
			builder.Fill( script, 0 );
			return script;
		}

		public const float FrameTime = 1f / 30f;
		public int Initializers;

		/// <summary>The game state machine's current state (registered by GeneralServiceReporter), or null while it is out.</summary>
		public static string GameState()
		{
			Type type = SceneBuilder.GameType( "Pelsara.Jalribex.StateMachine.Game.GameStateMachine" );
			if( type == null ) return null;
			object machine = typeof( Pelsara.Framework.Core.ServiceLocator.ServiceLocator ).GetMethod( "GetService" ).MakeGenericMethod( type )
				.Invoke( Pelsara.Framework.Core.ServiceLocator.ServiceLocator.Instance, new object[] { true } );
			object state = machine?.GetType().GetProperty( "CurrentState" )?.GetValue( machine );
			return state == null ? "none" : state.GetType().Name;
		}

		/// <summary>The tutorial: whether it runs and the last step played, or null while TutorialSystem is out of the build.</summary>
		public static string TutorialState()
		{
			Type type = SceneBuilder.GameType( "Pelsara.Jalribex.Tutorial.TutorialSystem" );
			Component system = type != null ? UnityEngine.Object.FindObjectOfType( type ) as Component : null;
			if( system == null ) return null;
			object enabled = type.GetProperty( "IsTutorialEnabled" ).GetValue( system );
			object last = type.GetMethod( "GetLastTutorialID" ).Invoke( system, null );
			return string.Format( "{0}, last step {1}", (bool)enabled ? "running" : "off", last != null ? last.ToString() : "none" );
		}

		/// <summary>Each service of ServiceTypes: "ready", "registered" (not ready yet), "missing", or "out of the build".</summary>
		public static string ServiceState( string service )
		{
			Type type = SceneBuilder.GameType( service );
			var locator = Pelsara.Framework.Core.ServiceLocator.ServiceLocator.Instance;
			if( type == null ) return "out of the build";
			if( locator.IsServiceReady( type ) ) return "ready";
			bool registered = (bool)typeof( Pelsara.Framework.Core.ServiceLocator.ServiceLocator ).GetMethod( "HasService" ).MakeGenericMethod( type ).Invoke( locator, null );
			return registered ? "registered" : "missing";
		}
	}
}
