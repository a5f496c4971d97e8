/*
 * Registry and progress store for the tutorial steps. Each Tutorial registers itself by ID. Steps
 * played this session go into a set, which SaveTo and LoadFrom move in and out of
 * TutorialServiceData. A player-level flag makes every step count as played, and it is set once
 * the last TutorialID value is marked played. Two tweak-panel actions either restart the sequence
 * from Step1 or mark every step played and open the main window.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tools;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial
{
    [TweakableClass("General")]
    public class TutorialSystem : General.SingletonBehaviour<TutorialSystem>
    {
        protected ServiceReference<IWindowService> windowService;
        private ServiceReference<DinnerPartyService> dinnerPartyService;
        private ServiceReference<TextBalloonService> textBalloonService;

        private Dictionary<TutorialID, Tutorial> tutorials = new Dictionary<TutorialID, Tutorial>();
        private TutorialID lastPlayedTutorialID;

        /// <summary>
        /// Static, so the enabled state is shared across instances.
        /// </summary>
        private static bool isTutorialEnabled;

        private HashSet<TutorialID> hasPlayedTutorialThisSession = new HashSet<TutorialID>();

        public bool IsTutorialEnabled
        {
            get { return isTutorialEnabled; }
        }

        public void EnableTutorial(TutorialID tutorialID)
        {
            // The ID is ignored; any step turns tutorials on.
            isTutorialEnabled = true;
        }

        public void DisableTutorial(TutorialID tutorialID)
        {
            // Only finishing the last ID in TutorialID.Values turns tutorials off; earlier steps
            // leave them on.
            if (tutorialID == TutorialID.Values.Last())
            {
                isTutorialEnabled = false;
            }
        }

        public void RegisterTutorial(Tutorial tutorial)
        {
            // On a duplicate ID the error is logged and the first registered tutorial is kept.
            if (tutorials.ContainsKey(tutorial.ID))
            {
                Debug.LogError("Duplicate tutorial registered with id " + tutorial.ID, tutorial);
                return;
            }

            tutorials[tutorial.ID] = tutorial;
        }

        public Tutorial GetTutorialByID(TutorialID tutorialID)
        {
            // The Dictionary indexer throws KeyNotFoundException for an ID that was never
            // registered.
            return tutorials[tutorialID];
        }

        public TutorialID GetLastTutorialID()
        {
            return lastPlayedTutorialID;
        }

        public void SetLastTutorialID(TutorialID id)
        {
            lastPlayedTutorialID = id;
        }

        public bool HasPlayedTutorial()
        {
            if (PlayerData.LocalPlayer.Instance.HasPlayedTutorial())
            {
                return true;
            }

            // Without the player flag, the whole tutorial counts as done only when Step12 was
            // played this session and is also the last step started.
            return HasPlayedTutorial(TutorialID.Step12) && lastPlayedTutorialID == TutorialID.Step12;
        }

        public bool HasPlayedTutorial(TutorialID tutorialID)
        {
            // The player-level flag makes every ID count as played, whatever the session set
            // holds.
            if (PlayerData.LocalPlayer.Instance.HasPlayedTutorial())
            {
                return true;
            }

            return hasPlayedTutorialThisSession.Contains(tutorialID);
        }

        public void SetPlayedTutorial(TutorialID tutorialID)
        {
            if (!hasPlayedTutorialThisSession.Contains(tutorialID))
            {
                hasPlayedTutorialThisSession.Add(tutorialID);
            }

            // Marking the last value persists completion on the player and raises the global
            // tutorial-complete event.
            if (TutorialID.Values.Last() == tutorialID)
            {
                PlayerData.LocalPlayer.Instance.SetPlayedTutorial();

                Events.Tutorials.OnComplete.Dispatch();
            }
        }

        public void SaveTo(ref TutorialServiceData data)
        {
            if (data == null)
            {
                data = new TutorialServiceData();
            }

            data.lastTutorialID = lastPlayedTutorialID;
            // Assigns the same HashSet instance, so later changes to the session set also show in
            // data.
            data.hasPlayedTutorialThisSession = hasPlayedTutorialThisSession;
        }

        public void LoadFrom(TutorialServiceData data)
        {
            // A null data object leaves the current state unchanged.
            if (data != null)
            {
                lastPlayedTutorialID = data.lastTutorialID;
                hasPlayedTutorialThisSession = data.hasPlayedTutorialThisSession;
            }
        }

        [TweakAction]
        private void ReplayTutorial()
        {
            // Cancels the running session and every tutorial routine before clearing progress,
            // then starts again from Step1.
            dinnerPartyService.Reference.CancelSession();

            for (var i = 0; i < TutorialID.Values.Count; i++)
            {
                TutorialID.Values[i].Tutorial.Cancel();
            }

            hasPlayedTutorialThisSession.Clear();
            LocalPlayer.Instance.ResetTutorial();
            PhoneGUI.Instance.ShowFloatingNotifications(true);

            HighlightSystem.Instance.Hide();
            textBalloonService.Reference.Close(false);

            TutorialID.Step1.Tutorial.Play();
        }

        [TweakAction]
        private void SkipTutorials()
        {
            // Marking every ID in order also reaches the last one, which sets the player flag and
            // dispatches the completion event.
            for (var i = 0; i < TutorialID.Values.Count; i++)
            {
                SetPlayedTutorial(TutorialID.Values[i]);

                TutorialID.Values[i].Tutorial.Cancel();
            }

            LocalPlayer.Instance.Locks.LockKitchenVisuals();
            LocalPlayer.Instance.AddFollowers(500);

            PhoneGUI.Instance.ShowFloatingNotifications(true);

            HighlightSystem.Instance.Hide();
            textBalloonService.Reference.Close(false);

            WindowID.Main.Navigation.GetWindow().Open();
        }
    }
}
