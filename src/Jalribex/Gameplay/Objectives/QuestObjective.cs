using System.Collections;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    /// <summary>
    /// A quest objective is a single objective that is completed by the player by doing/making something yourself.
    /// This is in contrast with something that requests someone else to do / make a product.
    /// </summary>
    public abstract class QuestObjective : SingleObjective
    {
        /// <summary>
        /// The ID of the recipe controller that completed this objective
        /// </summary>
        [SerializeField]
        private string controllerID;

        private ServiceReference<SpilService> daltavikService;

        /// <summary>
        /// Records which recipe controller this objective waits on; only a completion from that
        /// same controller completes it.
        /// </summary>
        public void SetController(RecipeController controller)
        {
            controllerID = controller.ID;
        }

        public override ObjectiveState State
        {
            get
            {
                // Until a controller has been assigned, an objective that is not complete reports
                // Ready instead of the base state. Once a controller ID is set, the base state
                // applies.
                if (!IsCompleted && string.IsNullOrEmpty(controllerID))
                    return ObjectiveState.Ready;
                return base.State;
            }
        }

        protected override void ReadSettings (Sheets.ObjectiveSettings settings)
        {
        }

        protected override void RegisterEvents()
        {
            Events.Recipes.OnCompleted += OnRecipeCompleted;
        }

        protected override void UnregisterEvents()
        {
            Events.Recipes.OnCompleted -= OnRecipeCompleted;
        }

        private void OnRecipeCompleted(RecipeController controller)
        {
            // Completions from any other controller are ignored.
            if (controller.ID == controllerID)
            {
                Complete();

                // The more-apps ad is only queued once the player has played the tutorial.
                if (LocalPlayer.Instance.HasPlayedTutorial())
                    Routine.Start(ShowMoreAppsEnumerator());
            }
        }

        private IEnumerator ShowMoreAppsEnumerator()
        {
            // Waits for the navigation window while recipes are still running, otherwise for the
            // home window, and only then shows the ad.
            if (RecipeService.Instance.HasRunningRecipes)
            {
                yield return WindowID.Main.Navigation.GetWindow().WaitForShown();
            }
            else
            {
                yield return WindowID.Main.Home.GetWindow().WaitForShown();
            }

            daltavikService.Reference.Ads.ShowMoreAppsAd(AdReason.MoreApps, ShowMoreAdsCallback);
        }

        private void ShowMoreAdsCallback(bool success)
        {

        }
    }
}
