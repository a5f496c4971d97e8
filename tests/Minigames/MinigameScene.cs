using System.Collections.Generic;
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.Chalk;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.UI;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Localizations;
using UnityEngine;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// The kitchen scene a minigame plays in, as the scene file holds it: the game state machine
	/// (Idle), the UI root with the minigame's window, the MinigameService listing it, the game
	/// config and the located spots; a recipe whose step the minigame plays.
	/// </summary>
	public class MinigameScene : System.IDisposable
	{
		/// <summary>
		/// Every error and exception logged while the scene plays (warnings of the missing audio are left out).
		/// </summary>
		public readonly System.Text.StringBuilder Problems = new System.Text.StringBuilder();
		public readonly GameStateMachine Machine = new GameStateMachine();
		public readonly GameObject UIRoot;
		public readonly GameConfigService Config;
		public readonly RecipeController Recipe = new RecipeController();
		private readonly List<RecipeStep> steps = new List<RecipeStep>();

		public MinigameScene()
		{
			EngineLoop.Reset();
			Application.logMessageReceived += OnLog;
			ServiceLocator.Instance.RegisterInstance( new LocatorService() );
			ServiceLocator.Instance.RegisterInstance( Machine );
			Machine.Start();
			FinishLoadingTransition.Fire( Machine );
			new GameObject( "EventSystem" ).AddComponent<EventSystem>();
			UIRoot = new GameObject( "UI", typeof( RectTransform ) );
			Localization.ChangeLanguage( "english" );
			// The scene's GeneralServiceReporter registers the game config.
			Config = new GameObject( "GameConfig" ).AddComponent<GameConfigService>();
			ServiceLocator.Instance.RegisterInstance( Config );
			Config.Set( "generalSheet", Resources.Load<GeneralSheet>( "Sheets/GeneralSheet" ) )
				.Set( "passiveTimersSheet", Resources.Load<PassiveTimersSheet>( "Sheets/PassiveTimersSheet" ) );
			var recipe = ScriptableObject.CreateInstance<Recipe>();
			Recipe.Set( "recipe", recipe ).Set( "recipeSteps", steps );
		}

		private void OnLog( string text, string trace, LogType type )
		{
			if( type != LogType.Log && type != LogType.Warning )
			{
				Problems.AppendLine( type + " " + text + " " + trace );
			}
		}

		public void Dispose()
		{
			Application.logMessageReceived -= OnLog;
		}

		/// <summary>
		/// The minigame's window under the UI root, with its MinigameID as window id.
		/// </summary>
		public T AddMinigame<T>( string name ) where T : MinigameController
		{
			var windowObject = new GameObject( name, typeof( RectTransform ) );
			windowObject.SetActive( false );
			windowObject.transform.SetParent( UIRoot.transform, false );
			T controller = windowObject.AddComponent<T>();
			controller.Set( "windowId", controller.MinigameID );
			controller.Set( "layer", Resources.Load<WindowLayer>( "Enums/WindowLayers/Default" ) );
			return controller;
		}

		public static T Child<T>( Component parent, string name ) where T : Component
		{
			var child = new GameObject( name, typeof( RectTransform ) );
			child.transform.SetParent( parent.transform, false );
			return child.AddComponent<T>();
		}

		public static PassiveTimerGUI PassiveTimer( Component window )
		{
			PassiveTimerGUI timer = Child<PassiveTimerGUI>( window, "PassiveTimer" );
			PersistentTimerGUI timerGUI = Child<PersistentTimerGUI>( timer, "Timer" );
			timerGUI.Set( "label", Child<Text>( timerGUI, "Label" ) ).Set( "progressImage", Child<Image>( timerGUI, "Progress" ) );
			return timer.Set( "timerGUI", timerGUI );
		}

		/// <summary>
		/// A pooled visual, loaded as the product's prefab reference would be.
		/// </summary>
		public static ResourcePooledGameObject Visual( string name )
		{
			var prefab = new GameObject( name );
			return new ResourcePooledGameObject().Set( "cachedObject", prefab );
		}

		/// <summary>
		/// The chalk lines of the screen (the "turn on" and "turn off" hints of the kitchen devices).
		/// </summary>
		public static ChalkSystem Chalk()
		{
			var prefab = new GameObject( "ChalkText" );
			prefab.SetActive( false );
			ChalkText text = prefab.AddComponent<ChalkText>().Set( "labelText", Child<Text>( prefab.transform, "Label" ) );
			var chalk = new GameObject( "Chalk" );
			chalk.SetActive( false );
			var anchors = new[] { new GameObject( "Top" ).transform, new GameObject( "Bottom" ).transform };
			anchors[0].SetParent( chalk.transform );
			anchors[1].SetParent( chalk.transform );
			ChalkSystem system = chalk.AddComponent<ChalkSystem>().Set( "chalkTextPrefab", text ).Set( "anchors", anchors );
			chalk.SetActive( true );
			return system;
		}

		/// <summary>
		/// A device's power button: Collider (on while it takes input) and Animator as it requires.
		/// </summary>
		public static PowerButton PowerButton( Component device )
		{
			var button = new GameObject( "PowerButton" );
			button.SetActive( false );
			button.transform.SetParent( device.transform, false );
			button.AddComponent<BoxCollider>();
			button.AddComponent<Animator>();
			PowerButton power = button.AddComponent<PowerButton>();
			button.SetActive( true );
			return power;
		}

		/// <summary>
		/// Waits until the power button takes input, then clicks it as the EventSystem would.
		/// </summary>
		public static bool PressWhenOffered( PowerButton button )
		{
			if( !RunUntil( () => button.AcceptInput ) )
			{
				return false;
			}
			PointerInput.Click( button.gameObject );
			return true;
		}

		/// <summary>
		/// A spot of the scene found by its LocationID, with a component of its own when given.
		/// </summary>
		public static GameObject Location( LocationID id, System.Type componentType = null )
		{
			var spot = new GameObject( id.ToString() );
			spot.SetActive( false );
			var reporter = spot.AddComponent<LocationReporter>().Set( "locationID", id );
			if( componentType != null )
			{
				reporter.Set( "component", spot.AddComponent( componentType ) );
			}
			spot.SetActive( true );
			return spot;
		}

		/// <summary>
		/// A step of the recipe making the product, without dependencies so Ready; a passive one gets
		/// a timer row of the given seconds.
		/// </summary>
		public RecipeStep AddStep( MinigameProduct product, int passiveSeconds = -1 )
		{
			var step = new RecipeStep( Recipe, product );
			steps.Add( step );
			step.SetState( RecipeStepState.Ready );
			if( passiveSeconds >= 0 )
			{
				product.Recipe = Recipe.Recipe.DisplayNameLocalizationKey;
				var record = new PassiveTimersRecord().Set( "timerID", product.GetPassiveTimerID() ).Set( "duration", passiveSeconds ).Set( "score", 100f );
				var sheet = Resources.Load<PassiveTimersSheet>( "Sheets/PassiveTimersSheet" );
				var rows = new List<PassiveTimersRecord> { record };
				for( int i = 0; i < sheet.Count; i++ )
				{
					rows.Add( sheet[i] );
				}
				var own = ScriptableObject.CreateInstance<PassiveTimersSheet>().Set( "records", rows );
				Config.Set( "passiveTimersSheet", own );
			}
			return step;
		}

		/// <summary>
		/// Lists the controllers in the MinigameService and starts the window manager.
		/// </summary>
		public MinigameService Start( params MinigameController[] controllers )
		{
			var service = new GameObject( "Minigames" );
			service.SetActive( false );
			MinigameService minigames = service.AddComponent<MinigameService>().Set( "minigameControllers", controllers );
			service.SetActive( true );
			UIRoot.AddComponent<WindowManager>().Set( "openOnStart", new WindowID[0] );
			EngineLoop.Frame( 0.02f );
			return minigames;
		}

		/// <summary>
		/// Runs frames until the condition holds or the frames run out.
		/// </summary>
		public static bool RunUntil( System.Func<bool> done, int frames = 2000, float deltaTime = 0.05f )
		{
			for( int i = 0; i < frames && !done(); i++ )
			{
				EngineLoop.Frame( deltaTime );
			}
			return done();
		}
	}
}
