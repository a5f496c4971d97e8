/*
 * Debug tool that auto-plays recipes through the recipe service when the build has a tweak panel.
 * Awake registers one tweak action per visible recipe, and TestAllRecipes runs them all. Only one
 * test runs at a time: autoTestRoutine is non-null while a run is active, and its end handler
 * clears it and hides the indicator. Each step starts its minigame, waits for the game state
 * machine to enter and then leave InMinigameState, shortens any progress timer, and finally closes
 * the results window.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;

using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.StateMachine.Game;

using System.Collections;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Tools
{

	[TweakableClass("Recipe")]
	public class AutoRecipeTester : MonoBehaviour
	{
		[SerializeField] private GameObject isActiveVisuals;
		[SerializeField] private Button cancelButton;

		private ServiceReference<GameStateMachine> gameStateMachine;
		private ServiceReference<RecipeService> recipeService;

		private Routine autoTestRoutine;

		private void Awake()
		{
			isActiveVisuals.SetActive(false);

			// In builds without a tweak panel the tester removes itself before any actions or
			// listeners are registered.
			if (!TweakPanel.BuildHasTweakPanel)
			{
				Destroy(gameObject);
				return;
			}


			for (int j = 0; j < Recipe.Values.Count; j++)
			{
				// The local is declared inside the loop, so each tweak action's lambda captures
				// its own recipe.
				Recipe recipe = Recipe.Values[j];

				if (!recipe.IsVisible)
				{
					continue;
				}

				TweakPanel.AddTweakAction(this, () => TestRecipe(recipe), "Test " + recipe.Name, DoAfterAction.Refresh);
			}

			cancelButton.onClick.AddListener(OnCancelClick);
		}

		private void OnCancelClick()
		{
			if (autoTestRoutine != null)
			{
				autoTestRoutine.Stop();
			}
		}

		[TweakAction]
		private void TestAllRecipes()
		{
			if (autoTestRoutine != null)
			{
				Debug.Log("Already testing recipes");
				return;
			}

			isActiveVisuals.SetActive(true);

			autoTestRoutine = Routine.Start(TestAllRecipesEnumerator());
			autoTestRoutine.OnEndedEvent += () => { autoTestRoutine = null; isActiveVisuals.SetActive(false); };
		}

		private void TestRecipe(Recipe recipe)
		{
			if (autoTestRoutine != null)
			{
				Debug.Log("Already testing recipes");
				return;
			}

			isActiveVisuals.SetActive(true);

			autoTestRoutine = Routine.Start(TestRecipeEnumerator(recipe));
			autoTestRoutine.OnEndedEvent += () => { autoTestRoutine = null; isActiveVisuals.SetActive(false); };
		}

		private IEnumerator TestAllRecipesEnumerator()
		{
			for (int i = 0; i < Recipe.Values.Count; i++)
			{
				Recipe recipe = Recipe.Values[i];

				if (!recipe.IsVisible)
				{
					continue;
				}

				yield return TestRecipeEnumerator(recipe);
			}
		}

		private IEnumerator TestRecipeEnumerator(Recipe recipe)
		{
			Debug.Log("Starting recipe " + recipe);
			// The test always starts at Level1 quality, with the recipe marked InProgress.
			var controller = recipeService.Reference.StartNewRecipe(new SelectedRecipe(recipe, IngredientQualityType.Level1, RecipeCompletionStatus.InProgress));

			while (controller.HasStepsLeft())
			{
				// The first available step is taken each time, until HasStepsLeft reports none.
				var step = controller.AvailableRecipeSteps.First();
				Debug.Log("Starting recipe step " + step);
				controller.StartStepMinigame(step);
				// The first loop waits until the minigame state is entered; the second waits until
				// the minigame is left again.
				while (!(gameStateMachine.Reference.CurrentState is InMinigameState))
				{
					yield return null;
				}

				while (gameStateMachine.Reference.CurrentState is InMinigameState)
				{
					yield return null;
				}
				if (step.ProgressTimer != null)
				{
					// A timer with more than a second left is cut to one second, and the
					// 1.5-second wait lets it run out before the next step.
					if (step.ProgressTimer.RemainingTimeAsSeconds > 1.0f)
					{
						step.ProgressTimer.SetRemainingTime(1.0f);
					}
					yield return new WaitForSeconds(1.5f);
				}

				yield return new WaitForSeconds(2.0f);
			}

			yield return new WaitForSeconds(1.0f);
			// Closing the results window and waiting until it is hidden keeps the next recipe from
			// starting while the window is still open.
			yield return WindowID.Main.RecipeResults.GetWindow().Close().WaitForHidden();
			yield return new WaitForSeconds(1.0f);
		}
	}
}
