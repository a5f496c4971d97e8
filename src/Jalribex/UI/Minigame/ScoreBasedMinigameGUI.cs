/*
 * Drives the score-based minigame panel. It sets up the star display from the score settings,
 * slides the content in from x -300 and starts the clock when activated, and slides the content
 * out again on deactivation. Score and StarCount pass through to the star display, while timing
 * calls go to the clock. Until the tutorial has been played, the time limit is tripled and
 * HasTimeLeft stays true.
 */
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Tutorial;
using System.Collections;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Minigame
{
	public class ScoreBasedMinigameGUI : MinigameGUI, IOnWindowInitialized
	{
        const int HIDE_POSITION_X = -300;
		[SerializeField]
		RectTransform contentRectTransform;
        [SerializeField]
        private ScoreAndFillingStarsGUI scoreAndFillingStarsGui;

        [SerializeField]
        private ClockGUI clockGui;

		public ScoreAndFillingStarsGUI ScoreAndFillingStarsGui
		{
			get { return scoreAndFillingStarsGui; }
		}

		public ClockGUI ClockGui
		{
			get { return clockGui; }
		}

		public void Initialize(RecipeController recipeController, IScoreSettings scoreSettings)
		{
			base.Initialize(recipeController);
			// Without score settings the star display is left as it was; otherwise the settings
			// are expected to be a ScoreSettings, whose StarSettings give the thresholds.
			if (scoreSettings != null)
			{
				this.scoreAndFillingStarsGui.Initialize(((ScoreSettings)scoreSettings).StarSettings);
				this.scoreAndFillingStarsGui.Score = 0;
			}
		}

		public System.Collections.IEnumerator WaitForEndAnimation()
		{
			return this.scoreAndFillingStarsGui.WaitForScoreCompletion();
		}

		public void RemoveTimer()
		{
			this.ClockGui.RemoveTimer();
		}

		public System.Collections.IEnumerator ActivateEnumerator(float duration)
		{
			gameObject.SetActive(true);
			if (TutorialSystem.Instance.HasPlayedTutorial() == false)
			{
				// For example, a 20 second round gets 60 seconds.
				duration *= 3;
			}
			this.ClockGui.gameObject.SetActive(true);
			this.ScoreAndFillingStarsGui.gameObject.SetActive(true);
			this.ClockGui.StartTimer(duration);
			AudioController.Play("game_timer_appears");
			// Placed off to the left first, then tweened to x 0 over 0.25 seconds; the routine
			// ends when the slide-in finishes.
			contentRectTransform.anchoredPosition = new Vector2(HIDE_POSITION_X, 0);
			yield return contentRectTransform.DOAnchorPosX(0, 0.25f).SetEase(Ease.InOutCirc).WaitForCompletionEnumerator();
		}

		public void Deactivate()
		{
			// Started as its own routine, so callers return without waiting for the slide-out.
			Routine.Start(this.DeactivateEnumerator());
		}

		public float Score
		{
			get { return this.scoreAndFillingStarsGui.Score; }
			set { this.scoreAndFillingStarsGui.Score = value; }
		}

		public int StarCount
		{
			get { return this.scoreAndFillingStarsGui.StarCount; }
		}

		public bool HasTimeLeft
		{
			get { return this.ClockGui.TimeLeft > 0f || TutorialSystem.Instance.HasPlayedTutorial() == false; }
		}

        IEnumerator DeactivateEnumerator()
        {
            this.RemoveTimer();
            yield return contentRectTransform.DOAnchorPosX(HIDE_POSITION_X, 0.25f).SetEase(Ease.InOutCirc).WaitForCompletionEnumerator();
        }

        public void OnWindowInitialized(Window window)
        {
            gameObject.SetActive(false);
        }

        public float GetTimeProgress()
        {
            return ClockGui.TimeProgress;
        }

        public void Pause(bool pause)
        {
            ClockGui.PauseTimer(pause);
        }
    }
}
