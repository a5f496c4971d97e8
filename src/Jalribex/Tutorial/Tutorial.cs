/*
 * Base class for one tutorial step. Each subclass supplies an ID, registers its hooks once and
 * provides the coroutine that plays the step. On the first Awake or window initialisation, the
 * instance registers itself with TutorialSystem. Play skips steps already marked as played and
 * otherwise starts the coroutine. When the coroutine finishes, AfterPlay marks the step played,
 * tells TutorialSystem and raises OnComplete.
 */
using System;
using System.Collections;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tools;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI;
using Pelsara.Jalribex.UI.Windows;
using SpilGames.Unity.Core;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial
{
    public abstract class Tutorial : MonoBehaviour, IOnWindowInitialized
    {
        public abstract TutorialID ID { get; }

        // Fires after the tutorial has finished playing
        public event Action OnComplete;

        [SerializeField]
        private bool alwaysPlay;

        [NonSerialized]
        private bool registered;
        
        [NonSerialized]
        private Action callback;

        [NonSerialized]
        private Routine tutorialRoutine;
        
        /// <summary>
        /// Static, so one test play of any tutorial turns off the SkipTutorials shortcut in
        /// HasPlayed for every tutorial.
        /// </summary>
        [NonSerialized]
        private static bool testPlayedTutorial;

        protected TutorialEventTracker tutorialEventTracker;

        protected abstract void RegisterHooks();

        public bool HasPlayed
        {
            get
            {
                // With the development skip on, every tutorial reports as played until a test play
                // has run.
                if (DevelopmentConfig.SkipTutorials && !testPlayedTutorial)
                {
                    return true;
                }

                return TutorialSystem.Instance.HasPlayedTutorial(ID);
            }
        }

        public void OnWindowInitialized(Window window)
        {
            RegisterTutorial();
        }

        private void Awake()
        {
            RegisterTutorial();
        }

        /// <summary>
        /// Awake and OnWindowInitialized can both call this; the flag limits registration and
        /// RegisterHooks to the first call.
        /// </summary>
        private void RegisterTutorial()
        {
            if (registered)
            {
                return;
            }

            TutorialSystem.Instance.RegisterTutorial(this);
            registered = true;
            RegisterHooks();
        }

        public void Play()
        {
            // Enables tutorials before the played check, so the flag is set even when the step is
            // skipped.
            TutorialSystem.Instance.EnableTutorial(ID);

            if (HasPlayed)
            {
                return;
            }

            TutorialSystem.Instance.SetLastTutorialID(ID);

            PlayInternal();
        }

        private void PlayInternal()
        {
            // Creates a new tracker on every call, including when a routine is already running and
            // the method returns without starting another one.
            tutorialEventTracker = new TutorialEventTracker(ID.Name);

            if (tutorialRoutine != null)
            {
                return;
            }

            tutorialRoutine = Routine.Start(PlayEnumerator());
            // AfterPlay runs when the coroutine ends and handles the follow-up work for the step.
            tutorialRoutine.OnFinishedEvent += AfterPlay;
        }

        /// <summary>
        /// Marks every ID that compares lower than this one as played, then starts this step after
        /// PrepareTestEnumerator. It bypasses Play, so the HasPlayed and enable steps are skipped.
        /// </summary>
        public void TestPlay()
        {
            // Mark all previous tutorials as played
            for (var i = 0; i < TutorialID.Values.Count; i++)
            {
                var thisTutorialID = TutorialID.Values[i];

                if (thisTutorialID.CompareTo(ID) < 0)
                {
                    TutorialSystem.Instance.SetPlayedTutorial(thisTutorialID);
                }
            }

            Routine.Start(TestPlayEnumerator());
        }

        private IEnumerator TestPlayEnumerator()
        {
            yield return PrepareTestEnumerator();

            PlayInternal();

            testPlayedTutorial = true;
        }

        protected virtual IEnumerator PrepareTestEnumerator()
        {
            yield break;
        }

        public void Cancel()
        {
            if (tutorialRoutine == null)
            {
                return;
            }

            tutorialRoutine.Stop();
            tutorialRoutine = null;
        }

        /// <summary>
        /// The routine reference is cleared first so the tutorial can be started again. The
        /// callback runs at most once.
        /// </summary>
        private void AfterPlay()
        {
            tutorialRoutine = null;
            
            SetHasPlayed();

            if (callback != null)
            {
                callback();
                callback = null;
            }

            TutorialSystem.Instance.DisableTutorial(ID);

            OnComplete.Dispatch();
        }

        protected void SetHasPlayed()
        {
            TutorialSystem.Instance.SetPlayedTutorial(ID);
        }

        protected abstract IEnumerator PlayEnumerator();

        protected void OnShowText()
        {
            tutorialEventTracker.Track();            
        }
    }
}
