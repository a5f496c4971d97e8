/*
 * Shows one icon for a group of recipe steps at the environment button of the first step, with the
 * group size shown as a count. Clicking hides the icon and opens GroupedProductPopupGUI, which
 * shows the icon again through OnGroupPopupClosed. Each frame, Update shows a call-to-action
 * marker and highlights the button while any in-progress step has a completed timer, and hides the
 * marker otherwise.
 */
using DG.Tweening;
using DG.Tweening.Core;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Phone;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Navigation
{
    public class GroupedProductIconGUI : EnvironmentButtonGUI
    {
        [SerializeField] private GroupedProductPopupGUI groupedProductStatusGUI;
        [SerializeField] private Text countText;
        [SerializeField] private GameObject callToActionIcon;

        private RecipeStep[] recipeSteps;

        public void Initialize(RecipeStep[] recipeSteps)
        {
            this.recipeSteps = recipeSteps;

            // Needs at least one step, because the button is taken from the first step's minigame.
            EnvironmentButtonID environmentButtonId = recipeSteps[0].MinigameID.EnvironmentButtonID;

            if (countText != null)
            {
                countText.text = recipeSteps.Length.ToString();
            }

            base.Initialize(environmentButtonId);
        }

        protected override void OnButtonClick()
        {
            gameObject.SetActive(false);
            groupedProductStatusGUI.Show(recipeSteps, EnvironmentButtonID, OnGroupPopupClosed);
        }

        private void OnGroupPopupClosed()
        {
            gameObject.SetActive(true);
        }

        private void Update()
        {
            if (recipeSteps == null)
            {
                return;
            }

            bool hasCallToActionIcons = HasTimerComplete();

            // The appear animation starts only when the marker is hidden, so it is not restarted
            // every frame.
            if (!callToActionIcon.activeSelf)
            {
                if (hasCallToActionIcons)
                {
                    callToActionIcon.transform.DOAppear(0.5f, Ease.OutBack);
                    EnvironmentButtonID.Button.SetHighlighting(true);
                }
            }

            if (!hasCallToActionIcons && callToActionIcon.activeSelf)
            {
                callToActionIcon.SetActive(false);
            }
        }

        private bool HasTimerComplete()
        {
            for (int i = 0; i < recipeSteps.Length; i++)
            {
                // Steps in any other state are ignored, even if their timer is complete.
                if (recipeSteps[i].State != RecipeStepState.InProgress)
                {
                    continue;
                }

                if (recipeSteps[i].IsTimerComplete)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
