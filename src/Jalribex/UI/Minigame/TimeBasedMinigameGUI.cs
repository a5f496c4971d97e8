/*
 * Wraps a time-based score display for a minigame. Initialize hands the score settings to the
 * TimeBasedScoreAndFillingStarsGUI child, and ActivateEnumerator shows the object and starts that
 * child's countdown. Pause and Deactivate are forwarded to the same child. Score, StarCount and
 * HasTimeLeft are read back from the child's elapsed and remaining time, so Initialize must run
 * before they are read.
 */
using System.Collections;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Sheets;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Minigame
{
    public class TimeBasedMinigameGUI : MinigameGUI, IOnWindowInitialized
    {
        [SerializeField] private TimeBasedScoreAndFillingStarsGUI timeBasedScoreAndFillingStarsGUI;

        private TimeBasedScoreSettings timeBasedScoreSettings;

        public void Initialize(RecipeController recipeController, TimeBasedScoreSettings timeBasedScoreSettings)
        {
            // Base initialization with the recipe runs first, before the settings are stored and
            // passed on to the child.
            Initialize(recipeController);
            this.timeBasedScoreSettings = timeBasedScoreSettings;

            timeBasedScoreAndFillingStarsGUI.Initialize(this.timeBasedScoreSettings);
        }

        public IEnumerator WaitForEndAnimation()
        {
            // Finishes after one frame, since there is no end animation to wait for here.
            yield return null;
        }


        public void Pause(bool b)
        {
            timeBasedScoreAndFillingStarsGUI.Paused = b;
        }

        public void Deactivate()
        {
            timeBasedScoreAndFillingStarsGUI.Deactivate();
        }

        public void OnWindowInitialized(Window window)
        {
            // Keeps the timer hidden from window setup until ActivateEnumerator turns it on.
            gameObject.SetActive(false);
        }

        public float Score
        {
            get { return timeBasedScoreSettings.GetScoreByTimePassed(TimePassed); }
        }

        public int StarCount
        {
            get { return timeBasedScoreSettings.GetStarCountByTimePassed(TimePassed); }
        }

        public bool HasTimeLeft
        {
            get { return TimeLeft > 0f; }
        }

        private float TimeLeft
        {
            get { return timeBasedScoreAndFillingStarsGUI.TimeLeft; }
        }

        private float TimePassed
        {
            get { return timeBasedScoreAndFillingStarsGUI.TimePassed; }
        }

        public IEnumerator ActivateEnumerator()
        {
            AudioController.Play("game_timer_appears");
            gameObject.SetActive(true);
            timeBasedScoreAndFillingStarsGUI.Activate();

            yield return null;
        }
    }
}
