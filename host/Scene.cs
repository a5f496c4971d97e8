using System;
using System.Collections.Generic;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host
{
	/// <summary>
	/// What the main scene file holds, built in code: the camera, the event system, the game root with
	/// GeneralServiceReporter and the services it registers, the kitchen and the tutorial (inactive children it wakes
	/// once the services are registered), the self-registering services, and the UI root with UIServiceReporter, the TouchController, the WindowManager and the windows.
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
			( "Pelsara.Jalribex.UI.Inventory.InventoryWindow", () => WindowID.Main.Inventory, "Default" ),
			( "Pelsara.Jalribex.UI.RecipeResults.RecipeResultsWindow", () => WindowID.Main.RecipeResults, "Default" ),
			( "Pelsara.Jalribex.UI.TableCustomization.TableCustomizationWindow", () => WindowID.Main.TableCustomization, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.Rewards.RewardTabletWindow", () => WindowID.Main.Reward, "Popup" ),
			( "Pelsara.Jalribex.UI.Tablet.RecipesSelectionWindow", () => WindowID.Main.RecipeSelection, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.RecipeDetail.RecipeDetailsWindow", () => WindowID.Main.RecipeDetails, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.GuestInviteWindow", () => WindowID.Main.GuestInvite, "Default" ),
			( "Pelsara.Jalribex.UI.DishInventory.DishInventoryWindow", () => WindowID.Main.DishInventory, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.CuisinesSelectionWindow", () => WindowID.Main.CuisineSelection, "Default" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow", () => WindowID.TabletHeader, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderRecipeWindow", () => WindowID.TabletHeaderRecipeDetails, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow", () => WindowID.TabletHeaderRecipeSelection, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow", () => WindowID.TabletHeaderCuisineSelection, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow", () => WindowID.TabletHeaderInventory, "HUD" ),
			( "Pelsara.Jalribex.UI.Tablet.TabletBackgroundWindow", () => null, "HUD" ),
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
			// The backend service with its extensions beside it (it finds them with GetComponent).
			var spil = builder.Object( "SpilService", scene.Services );
			foreach( string extension in new[] { "Ads", "Inventory", "Shop", "SplashScreen", "LiveEvent", "DeepLinking" } )
				builder.Fill( builder.Add( spil, "Pelsara.Jalribex.Backend.Daltavik." + extension ), 1 );
			builder.Add( spil, "Pelsara.Jalribex.Backend.Daltavik.SpilService" );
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
				builder.Fill( builder.Add( button, "Pelsara.Jalribex.UI.Environment." + ( minigameButtons.Contains( buttonID ) ? "Minigame" : "" ) + "EnvironmentButton",
					( "environmentButtonID", buttonID ), ( "cameraPosition", spot.gameObject ) ), 0 );
			}
			// The dinner party's table visuals and light, found by the tablet windows through the locator.
			var tableVisuals = builder.Object( "TableVisuals", scene.Kitchen );
			var tableVisualsController = builder.Add( tableVisuals, "Pelsara.Jalribex.TableVisuals.TableVisualsController" );
			builder.Fill( tableVisualsController, 1 );
			builder.Add( tableVisuals, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
				( "component", tableVisualsController ), ( "locationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.DinnerPartyLocationIDs.Visuals ) );
			builder.Add( builder.Object( "TableLight", scene.Kitchen ), "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
				( "locationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.DinnerPartyLocationIDs.Light ) );
			// The reward spot: reward boxes open there before its camera; the tablet's reward window finds it through the locator.
			var reward = builder.Object( "Reward", scene.Kitchen );
			var rewardController = builder.Add( reward, "Pelsara.Jalribex.Rewards.RewardBoxOpeningController" );
			builder.Fill( rewardController, 1 );
			builder.Add( reward, "Pelsara.Jalribex.Gameplay.Locations.LocationReporter",
				( "component", rewardController ), ( "locationID", Pelsara.Jalribex.Gameplay.Locations.LocationID.Reward ) );
			// The tablet lying in the kitchen: tapped, it opens the tablet's home window.
			builder.Fill( builder.Add( builder.Object( "Tablet", scene.Kitchen, true, typeof( BoxCollider ) ), "Pelsara.Jalribex.UI.Tablet.TabletEnvironmentButton" ), 0 );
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

			// The UI root: an overlay canvas covering the screen, one world unit a pixel.
			scene.UI = builder.Object( "UI", null, true, typeof( RectTransform ), typeof( Canvas ), typeof( CanvasGroup ) );
			var touch = builder.Add( builder.Object( "Touch", scene.UI, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Touch.TouchController" );
			builder.Add( scene.UI, "Pelsara.Jalribex.UI.UIServiceReporter", ( "touchController", touch ) );
			foreach( var (window, id, layer) in Windows )
			{
				GameObject windowObject = builder.Object( window.Substring( window.LastIndexOf( '.' ) + 1 ), scene.UI, false, typeof( RectTransform ) );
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
			// The tablet's controller over its windows: the background, the header and the loading of each tablet window.
			builder.Add( scene.UI, "Pelsara.Jalribex.UI.Tablet.TabletController", ( "background", scene.UI.transform.Find( "TabletBackgroundWindow" ) ) );
			// The tablet home's tiles, each opening its screen (the home window finds them among its children).
			var home = scene.UI.transform.Find( "HomeTabletWindow" ).gameObject;
			// Home shows the player, the currencies and a close button; the other tablet screens a back button.
			foreach( string flag in new[] { "showCloseButton", "showPlayerInformation", "showCurrencies" } )
				SceneBuilder.Set( home.GetComponent<Window>(), flag, true );
			foreach( var screen in scene.UI.GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.TabletContentWindow>( true ) )
				if( screen.gameObject != home ) SceneBuilder.Set( screen, "showBackButton", true );
			foreach( string block in new[] { "Recipe", "DinnerParty", "Quests", "Blog", "Achievements", "Challenge", "FriendsList", "Options" } )
				builder.Fill( builder.Add( builder.Object( "Block" + block, home, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Tablet.Home.Content.TabletBlock" + block ), 2 );
			// The achievement entry's three looks (in progress, ready to collect, collected), found among its children.
			var achievementEntry = scene.UI.transform.Find( "AchievementsTabletWindow/achievementGuIs/itemTemplate" );
			foreach( string status in new[] { "InProgress", "ReadyToBeCollected", "Collected" } )
			{
				Component look = builder.Add( builder.Object( status, achievementEntry.gameObject, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Achievements.AchievementGUIStatus" + status );
				if( status == "ReadyToBeCollected" ) SceneBuilder.Set( look, "achievementGui", achievementEntry );
				builder.Fill( look, 1 );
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
			// The minigames: a window each, opened by the MinigameService that lists them.
			var minigames = new List<Component>();
			foreach( string minigame in Minigames )
			{
				GameObject minigameObject = builder.Object( minigame.Substring( minigame.LastIndexOf( '.' ) + 1 ), scene.UI, false, typeof( RectTransform ) );
				Component controller = builder.Add( minigameObject, minigame, ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Default" ) ) );
				builder.Fill( controller, 2 );
				if( controller != null ) minigames.Add( controller );
			}
			SceneBuilder.Set( minigameService, "minigameControllers", minigames.ToArray() );
			DoughAndColanderStations( builder, scene.Kitchen, minigames );

			var floaters = builder.Object( "Floaters", scene.UI, true, typeof( RectTransform ) );
			builder.Add( floaters, "Pelsara.Jalribex.UI.Floaters.FloaterService", ( "container", floaters ), ( "worldCamera", scene.Camera ) );
			builder.Add( scene.UI, "Pelsara.Framework.UserInterface.WindowManager",
				( "uiCamera", scene.Camera ),
				( "openOnStart", new[] { WindowID.Main.Navigation } ) );

			// The loading screen ends LoadingState once the saved game state is loaded.
			builder.Add( builder.Object( "Loading", scene.UI, true, typeof( RectTransform ) ), "Pelsara.Jalribex.UI.Loading.LoadingScreen" );

			// The tutorial's windows: the intro/outro card, and the avatar creation and intro screens Step1 opens (their
			// screens' classes are not in the sources: plain windows the player closes).
			foreach( var (window, id) in new (string, WindowID)[] { ( "Pelsara.Jalribex.Tutorial.TutorialOutroWindow", WindowID.Main.TutorialOutro ),
				( "AvatarCreation", WindowID.Main.AvatarCreation ), ( "TutorialIntro", WindowID.Main.TutorialIntro ) } )
				builder.Fill( builder.Add( builder.Object( id.name + "Window", scene.UI, false, typeof( RectTransform ) ), window.Contains( "." ) ? window : typeof( Window ).FullName,
					( "windowId", id ), ( "layer", new SceneBuilder.Asset( "Enums/WindowLayers/Default" ) ) ), 1 );
			// The tutorial steps' links into the windows: the window part of the field's game type; the rest (a button, a
			// highlighted spot) a placeholder under the step; a dialog as Unity's serializer gives a [Serializable] field.
			foreach( var step in steps )
			{
				LinkTutorialStep( step, scene.UI );
				builder.Fill( step, 0 );
			}

			builder.Activate();
			return scene;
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

		/// <summary>
		/// The start as the engine does it: builds and loads the scene, runs the [RuntimeInitializeOnLoadMethod]
		/// methods, then runs frames (30 a second) until the services are ready or the frames run out.
		/// </summary>
		public static Scene Boot( int frames = 90 )
		{
			// As the engine does: the BeforeSceneLoad methods (the enum registry's load...) before the scene's objects are
			// made, the AfterSceneLoad ones once they are awake.
			// The device the host plays has no network: no backend to wait for, the save on the device is the player's.
			Application.internetReachability = NetworkReachability.NotReachable;
			RegisterPrefabs();
			int before = RunRuntimeInitializeMethods( RuntimeInitializeLoadType.BeforeSceneLoad );
			var scene = Build();
			scene.Initializers = before + RunRuntimeInitializeMethods( RuntimeInitializeLoadType.AfterSceneLoad );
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

			// The audio toolkit's controller the games' sounds play through (a straining game holds on to its water loop).
			if( UnityEngine.Object.FindObjectOfType<AudioController>() == null ) builder.Add( builder.Object( "AudioController", kitchen ), "AudioController" );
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
			// The whisking bowl's whisk names its animator's states.
			var bowl = kitchen.transform.Find( "WhiskingBowl" );
			if( bowl != null )
				foreach( var (field, value) in new (string, object)[] { ( "whiskOutsideParameter", "WhiskOutside" ), ( "whiskNormalState", "WhiskNormal" ), ( "whiskOutsideState", "WhiskOutside" ), ( "maxWhiskMoveRadius", 0.1f ) } )
					SceneBuilder.Set( bowl.GetComponent( SceneBuilder.GameType( "Pelsara.Jalribex.Gameplay.Minigames.Whisking.WhiskingBowl" ) ), field, value );

			Prefab( builder, "Gameplay/Prefabs/Dough", "Pelsara.Jalribex.Gameplay.Minigames.Kneading.KneadableDough" );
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
