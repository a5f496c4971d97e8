/*
 * Connects the Spil SDK's splash screen and daily bonus popups to the game. SpilService calls
 * Initialize once its dependencies are ready, and Initialize adds handlers to the SDK events and
 * to the end of the finish-loading transition. Each time that transition ends, the component waits
 * for its own dependencies and then, if the tutorial has been played, asks the SDK for a splash
 * screen, a daily bonus and more apps. Most SDK callbacks only log, but the open-shop callback
 * shows the tablet shop. OnDestroy removes the same handlers, and a small tracker class numbers
 * tutorial steps from zero.
 */
using System;
using System.Linq;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using SpilGames.Unity;
using Pelsara.Jalribex.Backend.Facebook;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Framework.TweakPanel;

namespace Pelsara.Jalribex.Backend.Daltavik
{
    [TweakableClass("Backend")]
    [DependsOn(typeof(LocalPlayer))]
    public class SplashScreen : MonoBehaviour
    {
        #region Service references

		private ServiceReference<GameStateService> gameStateService;
		private ServiceReference<SaraFacebookService> facebookService;

        #endregion

        #region Unity

        /// <summary>
        /// Guards Initialize so the SDK handlers are added only once, because a second subscription
        /// would run every callback twice.
        /// </summary>
        bool isInitialized;

        /// <summary>
        /// This callback gets called when the extension has been initalized.
        /// </summary>
        public void Initialize()
        {
            if (isInitialized)
                return;

            // Returning here leaves isInitialized false, so a later Initialize call made once the
            // SDK instance exists can still subscribe.
            if (SpilGames.Unity.Spil.Instance == null)
                return;

            SpilGames.Unity.Spil.Instance.OnSplashScreenOpen += OnSplashScreenOpen;
            SpilGames.Unity.Spil.Instance.OnSplashScreenClosed += OnSplashScreenClosed;
            SpilGames.Unity.Spil.Instance.OnSplashScreenError += OnSplashScreenError;
            SpilGames.Unity.Spil.Instance.OnSplashScreenNotAvailable += OnSplashScreenNotAvailable;
            SpilGames.Unity.Spil.Instance.OnSplashScreenOpenShop += OnSplashScreenOpenShop;

            SpilGames.Unity.Spil.Instance.OnDailyBonusOpen += OnDailyBonusOpen;
            SpilGames.Unity.Spil.Instance.OnDailyBonusClosed += OnDailyBonusClosed;
            SpilGames.Unity.Spil.Instance.OnDailyBonusError += OnDailyBonusError;
            SpilGames.Unity.Spil.Instance.OnDailyBonusNotAvailable += OnDailyBonusNotAvailable;
            SpilGames.Unity.Spil.Instance.OnDailyBonusReward += OnDailyBonusReward;

            // This static subscription is removed in OnDestroy, so it does not outlive this component.
            Sara.StateMachine.Transition<StateMachine.Game.FinishLoadingTransition>.OnEndTransitionEvent += OnGameLoaded;

            isInitialized = true;
        }

        /// <summary>
        /// Removes the handlers that Initialize added. The static transition event is removed first
        /// and in every case, because a static event outlives this object and would keep a
        /// reference to the destroyed component. The SDK events are removed only while the SDK
        /// instance still exists.
        /// </summary>
        private void OnDestroy()
        {
            Sara.StateMachine.Transition<StateMachine.Game.FinishLoadingTransition>.OnEndTransitionEvent -= OnGameLoaded;

            if (SpilGames.Unity.Spil.Instance == null)
                return;

            SpilGames.Unity.Spil.Instance.OnSplashScreenOpen -= OnSplashScreenOpen;
            SpilGames.Unity.Spil.Instance.OnSplashScreenClosed -= OnSplashScreenClosed;
            SpilGames.Unity.Spil.Instance.OnSplashScreenError -= OnSplashScreenError;
            SpilGames.Unity.Spil.Instance.OnSplashScreenNotAvailable -= OnSplashScreenNotAvailable;
            SpilGames.Unity.Spil.Instance.OnSplashScreenOpenShop -= OnSplashScreenOpenShop;

            SpilGames.Unity.Spil.Instance.OnDailyBonusOpen -= OnDailyBonusOpen;
            SpilGames.Unity.Spil.Instance.OnDailyBonusClosed -= OnDailyBonusClosed;
            SpilGames.Unity.Spil.Instance.OnDailyBonusError -= OnDailyBonusError;
            SpilGames.Unity.Spil.Instance.OnDailyBonusNotAvailable -= OnDailyBonusNotAvailable;
            SpilGames.Unity.Spil.Instance.OnDailyBonusReward -= OnDailyBonusReward;
        }

        /// <summary>
        /// Runs at the end of every FinishLoadingTransition, not just the first, so the requests in
        /// OnDependenciesReady are sent again each time the game finishes loading.
        /// </summary>
        private void OnGameLoaded()
        {
            this.WaitForDependencies(OnDependenciesReady);
        }

        #endregion

        #region Logic

        private void OnDependenciesReady()
        {
            // A player who has not finished the tutorial gets no splash screen, daily bonus or
            // more-apps request, and nothing asks again until the next finish-loading transition
            // ends.
            if (!SingletonBehaviour<Sara.Tutorial.TutorialSystem>.Instance.HasPlayedTutorial())
                return;

            RequestSplashScreen();
            RequestDailyBonus();
            RequestMoreApps();
        }

        #endregion

        #region Spil calls

        /// <summary>
        /// Request to load the daily bonus.
        /// </summary>
        [TweakAction]
        public void RequestDailyBonus()
        {
            SpilGames.Unity.Spil.Instance.RequestDailyBonus();
        }

        /// <summary>
        /// Request to load splash screens.
        /// </summary>
        [TweakAction]
        public void RequestSplashScreen()
        {
            SpilGames.Unity.Spil.Instance.RequestSplashScreen(null);
        }

        [TweakAction]
        public void RequestMoreApps()
        {
            SpilGames.Unity.Spil.Instance.RequestMoreApps();
        }

        #endregion

        #region Callbacks from Spil

        /// <summary>
        /// This and the remaining daily bonus and splash callbacks only write to the log, the
        /// reward list included, so no reward is granted here.
        /// </summary>
        private void OnDailyBonusReward(string rewardList)
        {
            Debug.Log("SplashScreen::OnDailyBonusReward(" + rewardList + ")");
        }

        private void OnDailyBonusNotAvailable()
        {
            Debug.Log("SplashScreen::OnDailyBonusNotAvailable()");
        }

        private void OnDailyBonusError(SpilGames.Unity.Base.SDK.SpilErrorMessage errorMessage)
        {
            Debug.Log("SplashScreen::OnDailyBonusError(" + errorMessage + ")");
        }

        private void OnDailyBonusClosed()
        {
            Debug.Log("SplashScreen::OnDailyBonusClosed()");
        }

        private void OnDailyBonusOpen()
        {
            Debug.Log("SplashScreen::OnDailyBonusOpen()");
        }

        /// <summary>
        /// This is the only callback that acts on the game, since a splash screen that asks for the
        /// shop opens the tablet shop before logging.
        /// </summary>
        private void OnSplashScreenOpenShop()
        {
            Sara.UI.Tablet.Tablet.ShowShop();
            Debug.Log("SplashScreen::OnSplashScreenOpenShop()");
        }

        private void OnSplashScreenNotAvailable()
        {
            Debug.Log("SplashScreen::OnSplashScreenNotAvailable()");
        }

        private void OnSplashScreenError(SpilGames.Unity.Base.SDK.SpilErrorMessage errorMessage)
        {
            Debug.Log("SplashScreen::OnSplashScreenError(" + errorMessage + ")");
        }

        private void OnSplashScreenClosed()
        {
            Debug.Log("SplashScreen::OnSplashScreenClosed()");
        }

        private void OnSplashScreenOpen()
        {
            Debug.Log("SplashScreen::OnSplashScreenOpen()");
        }
        #endregion
    }

    /// <summary>
    /// Reports the steps of one named tutorial in call order, with the counter starting at 0, so
    /// the first Track reports step 0, the second step 1, and so on.
    /// </summary>
    public class TutorialEventTracker
    {
        String nameOfTutorial;
        int stepNumber;

        public TutorialEventTracker(String nameOfTutorial)
        {
            this.nameOfTutorial = nameOfTutorial;
        }

        public void Track()
        {
            // The step is dispatched before the increment, which is why numbering starts at zero
            // rather than one.
            Pelsara.Jalribex.Events.Tutorials.DispatchOnTutorialStepComplete(nameOfTutorial, stepNumber);
            stepNumber++;
        }
    }
}
