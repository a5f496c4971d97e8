/*
 * Runs the sixth tutorial step after step five. It frees the camera, and half a second later
 * starts a tip routine. Once secondsUntilTip has passed, the tip moves the camera to the grating
 * overview and highlights the grating station. PlayEnumerator keeps running until a slicing or
 * grating minigame starts. OnMinigameStart then cancels the tip, removes the highlights, sets
 * minigameStarted to end the wait and unsubscribes itself.
 */
using DG.Tweening;
using System.Collections;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    public class Step6Tutorial : Tutorial
    {
        [SerializeField]
        private Step5Tutorial
            step5Tutorial;

        /// <summary>
        /// Delay in seconds, counted from when the tip routine starts, before the grating tip
        /// appears.
        /// </summary>
        [SerializeField]
        private float secondsUntilTip;

        /// <summary>
        /// Set by OnMinigameStart and polled by PlayEnumerator to end the step.
        /// </summary>
        private bool minigameStarted;
        /// <summary>
        /// The running tip routine; null until PlayEnumerator starts it, which OnMinigameStart uses
        /// to ignore early starts.
        /// </summary>
        private Routine tip;

        // ID
        // -------------------------------------------------------------------------------------------------------------
        public override TutorialID ID =>
            TutorialID.Step6;

        // METHODS
        //──────────────────────────────────────────────────────────────────────────────────────────────────────────────
        protected override void RegisterHooks()
        {
            step5Tutorial.OnComplete +=
                Play;

            // Subscribed at registration, but starts are acted on only once a tip routine exists.
            Events.Minigames.OnStart +=
                OnMinigameStart;
        }

        protected override IEnumerator PlayEnumerator()
        {
            tutorialEventTracker.Track();
            
            NavigationWindow.Instance.Open();
            NavigationWindow.Instance.FreeCamera();

            yield return new WaitForSeconds(0.5f);
            tip = Routine.Start(StartTip());

            // Reset right after tip is assigned with no yield between, so a start handled after
            // the tip exists cannot be lost to this reset.
            minigameStarted = false;
            while (!minigameStarted)
                yield return null;
        }

        private IEnumerator StartTip()
        {
            // Wait for the first seconds
            yield return
                new WaitForSeconds(secondsUntilTip);

            yield return NavigationWindow.Instance
                .MoveToCameraPosition(
                    LocationID.CameraIDs.SectionOverviewIDs.Grating.CameraPosition)
                .WaitForCompletionEnumerator();

            HighlightSystem.Instance
                .Highlight(EnvironmentButtonID.Grating);

            HighlightSystem.Instance
                .PointAt(
                    EnvironmentButtonID.Grating,
                    PointDirection.Down,
                    PointRectAnchor.Outside,
                    20);
        }

        private void CancelTip()
        {
            // Stops the routine whether it is still waiting or has already placed its highlight,
            // then clears any highlight it left.
            tip.Stop();

            HighlightSystem.Instance.Hide();
            HighlightSystem.Instance.HidePointerImages();

            NavigationWindow.Instance.Open();
            NavigationWindow.Instance.FreeCamera();
        }

        // CALLBACKS
        //──────────────────────────────────────────────────────────────────────────────────────────────────────────────
        private void OnMinigameStart(MinigameID minigameId)
        {
            // Ignores every minigame other than slicing and grating, and any start before the tip
            // routine exists, for example during the first half second.
            if ((minigameId != MinigameID.Slicing &&
                minigameId != MinigameID.Grating)||tip == null)
                return;

            CancelTip();

            minigameStarted = true;

            // Unsubscribes so later minigame starts do not stop the tip or reset the camera again.
            Events.Minigames.OnStart -=
                OnMinigameStart;
        }
    }
}
