using System;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Phone.RecipeSteps;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Navigation
{
    /// <summary>
    /// The status of one recipe step over its environment button (or in a grouped popup's row): a
    /// call to action while it can be played, the progress of its timer while it runs, and its
    /// description when asked for. A click plays the step, or hands it to the given callback.
    /// </summary>
    public class ProductStatusIconGUI : EnvironmentButtonGUI
    {
        [SerializeField]
        private Text descriptionText;

        [SerializeField]
        private GameObject callToActionIcon;

        [SerializeField]
        private PhoneRecipeInProgressTimer progressTimer;

        private RecipeStep recipeStep;
        private Action<RecipeStep> onClick;

        public RecipeStep RecipeStep { get { return recipeStep; } }

        /// <summary>
        /// followEnvironmentButton keeps the icon over the step's button in the kitchen; without it
        /// the icon stays where its layout puts it.
        /// </summary>
        public void Initialize(RecipeStep recipeStep, bool showDescription, bool followEnvironmentButton, Action<RecipeStep> onClick)
        {
            this.recipeStep = recipeStep;
            this.onClick = onClick;

            if (descriptionText != null)
            {
                descriptionText.gameObject.SetActive(showDescription);
                descriptionText.text = showDescription ? recipeStep.Description : string.Empty;
            }

            if (followEnvironmentButton)
            {
                base.Initialize(recipeStep.MinigameID.EnvironmentButtonID);
            }

            UpdateStatus();
        }

        private void Update()
        {
            if (recipeStep != null)
            {
                UpdateStatus();
            }
        }

        private void UpdateStatus()
        {
            bool running = recipeStep.State == RecipeStepState.InProgress && !recipeStep.IsTimerComplete;
            callToActionIcon.SetActive(!running);
            if (running)
            {
                progressTimer.Show(recipeStep);
            }
            else
            {
                progressTimer.Hide();
            }
        }

        protected override void OnButtonClick()
        {
            if (onClick != null)
            {
                onClick(recipeStep);
            }
            else
            {
                recipeStep.StartMinigame();
            }
        }

        public override void OnDespawn()
        {
            base.OnDespawn();
            recipeStep = null;
            onClick = null;
        }
    }
}
