/*
 * Opens the recipe results window for a recipe controller and fills it when shown, popping in its
 * stars. On continue, it closes the window and runs the opener's callback once the window is
 * hidden.
 */
using System;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.RecipeResults
{
    /// <summary>
    /// Shows a completed recipe's result: its name, score and stars. Continue closes the window
    /// and hands the game on to whoever opened it.
    /// </summary>
    public class RecipeResultsWindow : Window
    {
        [SerializeField]
        private Text recipeNameText;

        [SerializeField]
        private Text scoreText;

        [SerializeField]
        private StarResultsGUI starResults;

        [SerializeField]
        private Button continueButton;

        private RecipeController recipeController;
        private Action onFinished;

        public RecipeController RecipeController { get { return recipeController; } }

        public static RecipeResultsWindow Open(RecipeController recipeController, Action onFinished)
        {
            RecipeResultsWindow window = WindowID.Main.RecipeResults.GetWindow<RecipeResultsWindow>();
            // Set before Open so that ShowSelf, which reads both, finds them.
            window.recipeController = recipeController;
            window.onFinished = onFinished;
            window.Open();
            return window;
        }

        protected override void ShowSelf(Action callback)
        {
            recipeNameText.text = recipeController.Recipe.DisplayName;
            scoreText.text = recipeController.TotalScore.ToString();
            // Hides stars left from an earlier showing; the routine then pops in as many as the
            // average star count, capped at the row's size.
            starResults.Clear();
            // Removing first keeps a reopened window from calling OnClickContinue more than once
            // per click.
            continueButton.onClick.RemoveAllListeners();
            continueButton.onClick.AddListener(OnClickContinue);
            base.ShowSelf(callback);
            Routine.Start(starResults.ShowStarsEnumerator(recipeController.AverageStarCount), this);
        }

        private void OnClickContinue()
        {
            continueButton.onClick.RemoveAllListeners();
            Action finished = onFinished;
            // Cleared so the callback runs at most once per opening.
            onFinished = null;
            // The callback runs only after the window has finished hiding.
            Close(false).WaitForHidden(() =>
            {
                if (finished != null)
                {
                    finished();
                }
            });
        }
    }
}
