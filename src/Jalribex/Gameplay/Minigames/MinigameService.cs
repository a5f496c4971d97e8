using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.StateMachine;
using Pelsara.Jalribex.StateMachine.Game;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// Knows the scene's minigame controllers by their MinigameID and plays a recipe step in one,
	/// moving the game state machine: Idle -> InMinigame, then either back to Idle (suspended) or
	/// through MinigameResult (completed) to Idle once the results are done.
	/// </summary>
	public class MinigameService : AutoRegisterService<MinigameService>
	{
		[SerializeField]
		private MinigameController[] minigameControllers;

		private ServiceReference<GameStateMachine> gameStateMachine;
		private Dictionary<MinigameID, MinigameController> controllers;

		private RecipeController playingRecipeController;
		private RecipeStep lastPlayedRecipeStep;
		private MinigameResult pendingResult;

		/// <summary>
		/// Kept after the minigame ends, so error reports can name the last one played.
		/// </summary>
		public RecipeStep LastPlayedRecipeStep { get { return lastPlayedRecipeStep; } }

		/// <summary>
		/// True while a minigame runs or shows its results.
		/// </summary>
		public bool IsInMinigame
		{
			get
			{
				State state = gameStateMachine.Reference.CurrentState;
				return state is InMinigameState || state is MinigameResultState;
			}
		}

		public MinigameController GetMinigameController( MinigameID minigameID )
		{
			if( controllers == null )
			{
				controllers = new Dictionary<MinigameID, MinigameController>();
				for( int i = 0; i < minigameControllers.Length; i++ )
				{
					controllers[minigameControllers[i].MinigameID] = minigameControllers[i];
				}
			}

			MinigameController controller;
			controllers.TryGetValue( minigameID, out controller );
			return controller;
		}

		public bool HasMinigame( MinigameID minigameID )
		{
			return GetMinigameController( minigameID ) != null;
		}

		/// <summary>
		/// Starts the step's minigame. The transition comes first, so outside IdleState this
		/// throws before anything changes.
		/// </summary>
		public void Play( RecipeController recipeController, RecipeStep recipeStep )
		{
			MinigameController controller = GetMinigameController( recipeStep.MinigameID );

			StartMinigameTransition.Fire( gameStateMachine.Reference, recipeStep.MinigameID );

			playingRecipeController = recipeController;
			lastPlayedRecipeStep = recipeStep;
			pendingResult = null;

			Events.Minigames.OnStart.Dispatch( recipeStep.MinigameID );
			controller.Play( recipeController, recipeStep );
		}

		/// <summary>
		/// Called by the playing controller when the minigame is won; its results show until
		/// FinishResults.
		/// </summary>
		public void CompleteMinigame( MinigameResult result )
		{
			CompleteMinigameTransition.Fire( gameStateMachine.Reference, lastPlayedRecipeStep.MinigameID );
			pendingResult = result;
		}

		/// <summary>
		/// Leaves the results: back to idle, and the step is reported completed to its recipe.
		/// </summary>
		public void FinishResults()
		{
			ResultsDoneTransition.Fire( gameStateMachine.Reference );

			playingRecipeController.ReportActionCompleted( lastPlayedRecipeStep, pendingResult );
			Events.Minigames.OnEnd.Dispatch( lastPlayedRecipeStep.MinigameID );
		}

		/// <summary>
		/// Leaves a minigame without results (a passive one keeps running on its timer).
		/// </summary>
		public void SuspendMinigame()
		{
			SuspendMinigameTransition.Fire( gameStateMachine.Reference );

			playingRecipeController.ReportActionSuspended( lastPlayedRecipeStep );
		}
	}

	public partial class MinigameID
	{
		private static readonly ServiceReference<MinigameService> minigameService = new ServiceReference<MinigameService>();

		/// <summary>
		/// The scene's controller for this minigame, or null when none is registered.
		/// </summary>
		public MinigameController MinigameController { get { return minigameService.Reference.GetMinigameController( this ); } }
	}
}
