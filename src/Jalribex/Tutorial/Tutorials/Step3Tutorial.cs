/*
 * Guides the player from the slicing overview into a minigame, and runs when Step2 completes. It
 * restricts input while the camera moves to the slicing position, highlights the slicing
 * environment button, and then waits for the minigame start event to set minigameStarted. Once the
 * minigame window is shown it records a tracking event, and after the navigation window is shown
 * again it frees the camera.
 */
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Windows;
using System.Collections;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    public class Step3Tutorial : Tutorial
    {        
        [SerializeField]
        private Step2Tutorial step2Tutorial = null;
        
        private MinigameID currentMinigameID;
        private bool minigameStarted;
        
        public override TutorialID ID
        {
            get { return TutorialID.Step3; }
        }
        
        protected override void RegisterHooks()
        {
            Events.Minigames.OnStart += OnMinigameStart;
            step2Tutorial.OnComplete += Play;
        }

        protected override IEnumerator PlayEnumerator()
        {
            yield return WindowID.Main.Navigation.GetWindow().WaitForFocus();
            NavigationWindow.Instance.RestrictInputToButton();
            
            yield return NavigationWindow.Instance.MoveToCameraPosition(LocationID.CameraIDs.SectionOverviewIDs.Slicing.CameraPosition).WaitForCompletionEnumerator();

            HighlightSystem.Instance.Highlight(EnvironmentButtonID.Slicing, -30f);
            HighlightSystem.Instance.PointAt(EnvironmentButtonID.Slicing, PointDirection.Down, PointRectAnchor.Outside, 20f);
            
            NavigationWindow.Instance.ClearInputRestrictions();

            // Set only by OnMinigameStart when a Chopping minigame starts, so other minigame
            // starts leave this loop waiting.
            while (!minigameStarted)
            {
                yield return null;
            }

            HighlightSystem.Instance.Hide();
            HighlightSystem.Instance.HidePointerImages();
            
            // currentMinigameID is stored together with the flag, so this waits on the window of
            // the minigame that set it.
            yield return currentMinigameID.GetWindow().WaitForShown();
            tutorialEventTracker.Track();

            yield return WindowID.Main.Navigation.GetWindow().WaitForShown();

            // Runs only after the navigation window is shown again following the minigame window.
            NavigationWindow.Instance.FreeCamera();

            //NOW DO THE REST OF THE TUTORIAL IN STEP 4
        }


        private void OnMinigameStart(MinigameID minigameId)
        {
            if (minigameId != MinigameID.Chopping)
            {
                return;
            }
            
            currentMinigameID = minigameId;
            minigameStarted = true;
        }
    }
}
