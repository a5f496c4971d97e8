/*
 * Sends error, assert and exception log messages from player builds to Raygun when the build
 * config enables UseRaygun. Initialize creates the client once and hooks
 * Application.logMessageReceived. Each qualifying message goes through ShouldSubmit and then
 * SubmitErrorEvent. SubmitErrorEvent builds tags and custom data from the window, minigame and
 * game-state services and the local player. It saves state and attaches the saved PlayerPrefs
 * strings before sending.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Mindscape.Raygun4Unity;
using Mindscape.Raygun4Unity.Messages;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.ResourceAssets.Utils;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Build;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.PlayerData;
using SpilGames.Unity;
using UnityEngine;
using Spil = SpilGames.Unity.Spil;

namespace Pelsara.Jalribex.General
{
	[TweakableClass("General")]
	public class ErrorLogger : MonoBehaviour
	{
		/// <summary>
		/// Shared by every ErrorLogger component. A non-null value marks the logger as initialized.
		/// </summary>
		private static RaygunClient raygunClient;
		
		private static readonly ServiceReference<MinigameService> minigameService = new ServiceReference<MinigameService>();
		private static readonly ServiceReference<IWindowService> windowService = new ServiceReference<IWindowService>();
		private static readonly ServiceReference<GameStateService> gameStateService = new ServiceReference<GameStateService>();
		
		private void Awake()
		{
			Initialize();
		}
		
		[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
		private static void Initialize()
		{
			if( raygunClient != null )
			{
				return;
			}

			if( !SingletonScriptableObject<BuildEnvironment>.Instance.BuildConfig.UseRaygun )
			{
				return;
			}
			
			Debug.Log( "ErrorLogger Initialized" );
			
			raygunClient = new RaygunClient( SingletonScriptableObject<BuildEnvironment>.Instance.BuildConfig.RaygunApiKey );
			Application.logMessageReceived += OnLogMessageReceived;
			// Starts with the device name and unique id. SubmitErrorEvent later overwrites
			// Identifier, FullName and FirstName when the backend user and local player exist.
			raygunClient.UserInfo = new RaygunIdentifierMessage( SystemInfo.deviceName )
			{
				UUID = SystemInfo.deviceUniqueIdentifier,
			};

			raygunClient.ApplicationVersion = Application.version;
		}
		
		private static void OnLogMessageReceived( string condition, string stacktrace, LogType type )
		{
			if( ShouldSubmit( type ) )
			{
				SubmitErrorEvent( condition, stacktrace );
			}
		}

		/// <summary>
		/// Filters out editor runs and the Log and Warning types, so only Error, Assert and
		/// Exception pass. It re-checks UseRaygun on every call.
		/// </summary>
		private static bool ShouldSubmit( LogType type )
		{
			if( Application.isEditor )
			{
				return false;
			}

			if( type == LogType.Log || type == LogType.Warning )
			{
				return false;
			}

			if( !SingletonScriptableObject<BuildEnvironment>.Instance.BuildConfig.UseRaygun )
			{
				return false;
			}

			return true;
		}
		
		private static void SubmitErrorEvent( string condition, string stacktrace )
		{
			var customData = new Dictionary<string, string>();

			SingletonScriptableObject<BuildEnvironment>.Instance.AddToCustomData( customData );

			// Both keys are present in every report, with null values unless a last played recipe
			// step is found below. That is why the later writes use the indexer, which overwrites
			// instead of throwing on a duplicate key.
			customData.Add( "LastPlayedMinigame", null );
			customData.Add( "LastPlayedMinigameRecipe", null );
			
			IList<string> tags = new List<string>();
			tags.Add( "buildtarget/" + SingletonScriptableObject<BuildEnvironment>.Instance.BuildTarget );

			try
			{
				if( windowService.IsReady )
				{
					// The cast to the concrete WindowManager sits inside the try, so a different
					// IWindowService implementation only loses the window tags.
					var windowManager = (WindowManager) windowService.Reference;
					for( int i = 0; i < windowManager.OpenWindows.Count; i++ )
					{
						tags.Add( "window/" + windowManager.OpenWindows[i].ID.Name );
					}
					
					if( windowManager.FocussedWindow != null )
					{
						tags.Add( "focussedWindow/" + windowManager.FocussedWindow.ID.Name );
						customData.Add( "FocussedWindow", windowManager.FocussedWindow.ID.Name );
					}
				}

				if( minigameService.IsReady )
				{
					var recipeStep = minigameService.Reference.LastPlayedRecipeStep;
					
					if( recipeStep != null )
					{
						// IsInMinigame is written only when a recipe step exists. The minigame and
						// recipe tags are added only while one is actually running, whereas the
						// custom data keeps the last played values either way.
						customData[ "IsInMinigame" ] = minigameService.Reference.IsInMinigame.ToString();
						
						if( minigameService.Reference.IsInMinigame )
						{
							tags.Add( "minigame/" + recipeStep.MinigameID.Name );
							tags.Add( "recipe/" + recipeStep.RecipeController.Recipe.Name );
						}

						customData[ "LastPlayedMinigame" ] = recipeStep.MinigameID.Name;
						customData[ "LastPlayedMinigameRecipe" ] = recipeStep.RecipeController.Recipe.Name;
					}
				}

				if( Spil.Instance != null )
				{
					customData[ "playerId" ] = Spil.Instance.GetSpilUserId();
					raygunClient.UserInfo.Identifier = Spil.Instance.GetSpilUserId();
					raygunClient.UserInfo.FullName = SystemInfo.deviceName;
				}

				if( LocalPlayer.Instance != null )
				{
					raygunClient.UserInfo.FirstName = LocalPlayer.Instance.Name;
				}
			}
			catch
			{
				// An exception in our raygun reporter causes the logging of more errors, resulting in a loop and quicky crashing.
				// Unless for testing, just ignore errors in here. There shouldn't be any.
			}
			
			// Saving first means the PlayerPrefs strings read below reflect the state at the
			// moment of the error. Failures are swallowed for the same loop-avoidance reason given
			// above.
			try
			{
				if( gameStateService.IsReady )
				{
					gameStateService.Reference.Save();
				}

				if( LocalPlayer.Instance != null )
				{
					LocalPlayer.Instance.Save( false );
				}
			}
			catch {}

			customData[ "gameState" ] = PlayerPrefs.GetString( "GameState", null );
			customData[ "playerData" ] = PlayerPrefs.GetString( "LocalPlayer:data", null );

			raygunClient.Send( condition, stacktrace, tags, customData );
		}

		[TweakAction]
		private void ReportError()
		{
			SubmitErrorEvent( "Raygun test error", new StackTrace().ToString() );
		}
	}
}
