using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Localizations;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// The window of one minigame, registered with the MinigameService under its MinigameID. Play
	/// opens it for a recipe step, initializes the game and runs GameEnumerator; the game ends
	/// through EndGame (a result for the step) or is suspended (passive games keep their timer).
	/// </summary>
	public abstract partial class MinigameController : Window
	{
		protected static readonly ServiceReference<MinigameService> minigameService = new ServiceReference<MinigameService>();

		/// <summary>
		/// Gives the UI camera, to turn screen points into points of the minigame's UI.
		/// </summary>
		protected static ServiceReference<IWindowService> uiCameraService = new ServiceReference<IWindowService>();

		[SerializeField]
		private Text instructionsText;

		[SerializeField]
		private GameObject backButton;

		private RecipeController recipeController;
		private RecipeStep recipeStep;
		private Routine gameRoutine;

		public abstract MinigameID MinigameID { get; }

		public abstract bool IsPassive { get; }

		/// <summary>
		/// Steps of this minigame in one recipe can be merged into one step with several outputs.
		/// </summary>
		public virtual bool CanProduceMultiple { get { return false; } }

		public abstract float MaximumScore { get; }

		public RecipeController RecipeController { get { return recipeController; } }

		/// <summary>
		/// The step played last; kept after the game ends so a passive step can be resumed.
		/// </summary>
		public RecipeStep RecipeStep { get { return recipeStep; } }

		public bool IsPlaying { get { return gameRoutine != null && !gameRoutine.Ended; } }

		public virtual bool CanStartMinigame( RecipeStep recipeStep, List<string> messages )
		{
			return true;
		}

		/// <summary>
		/// Called by the MinigameService once the game state is InMinigame.
		/// </summary>
		public void Play( RecipeController recipeController, RecipeStep recipeStep )
		{
			SetRecipeStep( recipeController, recipeStep );
			windowService.Reference.Open( this );
			gameRoutine = Routine.Start( PlayEnumerator() );
		}

		/// <summary>
		/// Rebuilds the scene of a step that was in progress when the game was saved.
		/// </summary>
		public IEnumerator RestoreRecipeStepEnumerator( RecipeController recipeController, RecipeStep recipeStep )
		{
			SetRecipeStep( recipeController, recipeStep );
			yield return RestoreRecipeStepInProgressEnumerator();
		}

		protected virtual void SetRecipeStep( RecipeController recipeController, RecipeStep recipeStep )
		{
			this.recipeController = recipeController;
			this.recipeStep = recipeStep;
		}

		private IEnumerator PlayEnumerator()
		{
			InitializeMinigame();
			yield return GameEnumerator();
		}

		protected virtual IEnumerator RestoreRecipeStepInProgressEnumerator()
		{
			yield break;
		}

		protected abstract void InitializeMinigame();

		protected abstract IEnumerator GameEnumerator();

		protected abstract IEnumerator EndGameEnumerator();

		protected abstract void CleanUpMinigame();

		/// <summary>
		/// The result of a won game, read once EndGameEnumerator has run.
		/// </summary>
		protected abstract MinigameResult GetResult();

		/// <summary>
		/// Waits for the score widgets to finish before the results show.
		/// </summary>
		protected virtual IEnumerator WaitForResultEnumerator()
		{
			yield break;
		}

		/// <summary>
		/// Ends the game: the minigame tears its scene down, the result goes to the service
		/// (InMinigame -> MinigameResult), then the window closes and the results are done
		/// (MinigameResult -> Idle, the step is reported completed).
		/// </summary>
		protected IEnumerator EndGame()
		{
			yield return EndGameEnumerator();
			MinigameResult result = GetResult();
			yield return WaitForResultEnumerator();
			minigameService.Reference.CompleteMinigame( result );
			yield return LeaveResultsEnumerator();
		}

		/// <summary>
		/// Past the result: the scene is cleared, the window closes and the results are done.
		/// </summary>
		protected IEnumerator LeaveResultsEnumerator()
		{
			CleanUpMinigame();
			yield return Close( true ).WaitForHidden();
			minigameService.Reference.FinishResults();
		}

		/// <summary>
		/// Leaves the game without a result; its step stays as it is (a passive step keeps its
		/// timer running).
		/// </summary>
		protected void SuspendGameFromMinigame()
		{
			Routine.Start( SuspendGameEnumerator() );
		}

		private IEnumerator SuspendGameEnumerator()
		{
			if ( gameRoutine != null )
			{
				gameRoutine.Stop();
			}
			yield return SuspendEnumerator();
			CleanUpMinigame();
			yield return Close( true ).WaitForHidden();
			minigameService.Reference.SuspendMinigame();
		}

		protected virtual IEnumerator SuspendEnumerator()
		{
			yield break;
		}

		/// <summary>
		/// Shows the step's instructions for their screen time, when the product has them.
		/// </summary>
		protected IEnumerator ShowTextEnumerator()
		{
			Products.InputProduct product = recipeStep == null || recipeStep.Outputs.Count == 0 ? null : recipeStep.Outputs[0];
			if ( product == null || !product.ShowInstructions || string.IsNullOrEmpty( product.InstructionsLocalizationKey ) )
			{
				yield break;
			}

			if ( instructionsText != null )
			{
				instructionsText.text = Localization.Localize( product.InstructionsLocalizationKey );
				instructionsText.gameObject.SetActive( true );
			}
			yield return new WaitForSeconds( product.InstructionScreenTime );
			if ( instructionsText != null )
			{
				instructionsText.gameObject.SetActive( false );
			}
		}

		protected void HideBackButton()
		{
			if ( backButton != null )
			{
				backButton.SetActive( false );
			}
		}

		protected void ShowBackButton()
		{
			if ( backButton != null )
			{
				backButton.SetActive( true );
			}
		}
	}
}
