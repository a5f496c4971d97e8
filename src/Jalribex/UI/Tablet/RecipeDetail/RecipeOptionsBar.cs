/*
 * Holds three optional buttons and forwards each click to the Action assigned by its matching
 * Set...Callback method. Setting a callback also shows its button, and OnWindowShow re-syncs
 * visibility so that a button without a callback is hidden. The Toggle methods let an owner hide a
 * button even when it has a callback, as the recipe details window does for recipes without a real
 * recipe.
 */
namespace Pelsara.Jalribex.UI.Tablet.RecipeDetail
{
    using Framework.UserInterface;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Responsible to hold the button for either presenting a problem with the real recipe or for showing the leaderboard window.
    /// </summary>
    public class RecipeOptionsBar : MonoBehaviour, IOnWindowInitialized, IOnWindowShow
    {
        [SerializeField]
        private Button informationButton;

        [SerializeField]
        private Button leaderboadButton;

        [SerializeField]
        private Button gameActivitiesButton;

        /// <summary>
        /// Each event holds at most one handler, because the setters assign the handler rather than
        /// adding to it.
        /// </summary>
        private event Action informationAction;
        private event Action leaderboardAction;
        private event Action gameActivitiesAction;

        /// <summary>
        /// The click listeners are added once; each one only dispatches the matching event.
        /// </summary>
        public void OnWindowInitialized(Window window)
        {
            informationButton.onClick.AddListener(OnClickInformation);
            leaderboadButton.onClick.AddListener(OnClickLeaderboard);
            gameActivitiesButton.onClick.AddListener(OnClickGameActivities);
        }

        /// <summary>
        /// Replaces any earlier callback. Passing null still shows the button until the next
        /// OnWindowShow hides it.
        /// </summary>
        public void SetInformationCallback(Action targetInformationCallback)
        {
            informationAction = targetInformationCallback;
            ToggleInformationButton(true);
        }

        public void SetLeaderboardCallback(Action targetLeaderboardCallback)
        {
            leaderboardAction = targetLeaderboardCallback;
            ToggleLeaderboadButton(true);
        }

        public void SetGameActivitiesCallback(Action targetGameActivitiesCallback)
        {
            gameActivitiesAction = targetGameActivitiesCallback;
            ToggleGameActivitiesButton(true);
        }

        private void OnClickLeaderboard()
        {
            leaderboardAction.Dispatch();
        }

        private void OnClickInformation()
        {
            informationAction.Dispatch();
        }

        private void OnClickGameActivities()
        {
            gameActivitiesAction.Dispatch();
        }

        public void ToggleInformationButton(bool isOn)
        {
            informationButton.gameObject.SetActive(isOn);
        }

        public void ToggleLeaderboadButton(bool isOn)
        {
            leaderboadButton.gameObject.SetActive(isOn);
        }

        public void ToggleGameActivitiesButton(bool isOn)
        {
            gameActivitiesButton.gameObject.SetActive(isOn);
        }

        /// <summary>
        /// The visibility of each button is derived from whether its callback is set, which
        /// overrides any earlier toggle.
        /// </summary>
        public void OnWindowShow()
        {
            ToggleGameActivitiesButton(gameActivitiesAction != null);
            ToggleInformationButton(informationAction != null);
            ToggleLeaderboadButton(leaderboardAction != null);
        }
    }
}
