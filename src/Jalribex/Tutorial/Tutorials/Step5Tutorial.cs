/*
 * Runs the fifth tutorial step after step four. While the mixing minigame still holds a recipe
 * step, it moves the camera to the mixing overview and waits out any running progress timer. It
 * then plays a dialog and highlights the mixing station. Once the minigame shows, it reveals the
 * grating and slicing steps and highlights the power button until the mixer reaches
 * WaitingForTurnOff. After that it plays a closing dialog, shows the phone and its floating
 * notifications, and frees the camera. PrepareTestEnumerator builds a state that enters the guided
 * branch: a dinner party whose mixing step has a progress timer about to expire.
 */
using System.Collections;
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.Phone.Notification;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    public class Step5Tutorial : Tutorial
    {
        [SerializeField]
        private Step4Tutorial
            step4Tutorial;

        [SerializeField]
        private SaraDialog
            saraDialog1;

        [SerializeField]
        private SaraDialog
            saraDialog2;

        // ID
        // -------------------------------------------------------------------------------------------------------------
        public override TutorialID ID =>
            TutorialID.Step5;

        // METHODS
        //──────────────────────────────────────────────────────────────────────────────────────────────────────────────
        protected override void RegisterHooks()
        {
            // Starts when step four raises OnComplete.
            step4Tutorial.OnComplete +=
                Play;
        }

        protected override IEnumerator PlayEnumerator()
        {
            NavigationWindow.Instance.Open();

            // Mixing was not finished
            if (MinigameID.Mixing.MinigameController.RecipeStep != null)
            {
                NavigationWindow.Instance.RestrictInputToButton();

                // Input is blocked only for the manual camera move and cleared once the move
                // completes.
                yield return NavigationWindow.Instance
                    .MoveToManualCameraPosition(
                        LocationID.CameraIDs.SectionOverviewIDs.Mixing.CameraPosition)
                    .WaitForCompletionEnumerator();

                NavigationWindow.Instance.ClearInputRestrictions();

                NavigationWindow.Instance.Open();
                NavigationWindow.Instance.FreeCamera();

                // The progress timer can be null when no timer was started for the step; when
                // present, input is blocked until the timer completes.
                if (MinigameID.Mixing.MinigameController.RecipeStep.ProgressTimer != null)
                {
                    NavigationWindow.Instance.RestrictInputToButton();
                    yield return MinigameID.Mixing.MinigameController.RecipeStep
                        .ProgressTimer.WaitForCompletion();
                    NavigationWindow.Instance.ClearInputRestrictions();
                }

                // Waits for the navigation window to regain focus before the dialog starts.
                yield return NavigationWindow.Instance.WaitForFocus();

                yield return saraDialog1
                    .PlayDialogEnumerator(OnShowText);

                NavigationWindow.Instance.Open();

                // Highlight start sauce step
                HighlightSystem.Instance
                    .Highlight(EnvironmentButtonID.Mixing, -30);
                HighlightSystem.Instance
                    .PointAt(
                        EnvironmentButtonID.Mixing,
                        PointDirection.Down,
                        PointRectAnchor.Outside,
                        20);

                // Enable tutorial events
                NavigationWindow.Instance.ClearInputRestrictions();

                NavigationWindow.Instance.Open();

                // Wait
                yield return MinigameID.Mixing.MinigameController.WaitForShow();

                HighlightSystem.Instance.Hide();
                HighlightSystem.Instance.HidePointerImages();

                // Uses the first running recipe, the same one step four read its ready step from.
                RecipeController recipeController =
                    RecipeService
                        .Instance
                        .RunningRecipes[0];

                // Reveals the grating and slicing steps; step six waits for one of these two
                // minigames to start.
                recipeController
                    .ShowStep(MinigameID.Grating);

                recipeController
                    .ShowStep(MinigameID.Slicing);

                // The power button highlight is placed only after the mixing window is shown.
                yield return MinigameID.Mixing.GetWindow().WaitForShown();

                // Highlight start sauce equipment power button
                EquipmentSlot mixerButton =
                    EnvironmentButtonID.Mixing.GameObject
                        .GetComponent<EquipmentSlot>();

                HighlightSystem.Instance.Highlight(
                    mixerButton.EquipmentPowerButton
                        .GetComponent<Collider>(),
                    30);
                HighlightSystem.Instance.PointAt(
                    mixerButton.EquipmentPowerButton
                        .transform,
                    PointDirection.Down,
                    PointRectAnchor.Outside,
                    20);

                // WaitingForTurnOff is the state the power button must reach; the highlight stays until
                // then.
                while (mixerButton.State !=
                       EquipmentState.WaitingForTurnOff)
                    yield
                        return null;

                HighlightSystem.Instance.Hide();
                HighlightSystem.Instance.HidePointerImages();

                // After the power button reaches WaitingForTurnOff, the step ends when the mixing
                // window hides, and then the tracker records it.
                yield return MinigameID.Mixing.GetWindow()
                    .WaitForHidden();

                tutorialEventTracker.Track();

                NavigationWindow.Instance.Open();
            }

            // Reached in both cases, so a resumed session where mixing already finished goes
            // straight to this dialog.
            yield return saraDialog2
                .PlayDialogEnumerator(OnShowText);

            // Unlike the earlier calls, Show is called without an argument here, using its
            // default.
            PhoneGUI.Instance.Show();

            NavigationWindow.Instance.Open();
            NavigationWindow.Instance.FreeCamera();

            // A second tracker event marks the end of the step, separate from the one recorded
            // when the mixing window hides.
            tutorialEventTracker.Track();

            PhoneActionCenter.Instance
                .ShowFloatingNotifications();
        }

        /// <summary>
        /// Test setup that creates the dinner party used by step one and leaves a mixing step with
        /// a running progress timer loaded in the mixing controller.
        /// </summary>
        protected override IEnumerator PrepareTestEnumerator()
        {
            yield return
                Step1Tutorial.CreateDinnerPartyEnumerator();

            RecipeController
                recipeController =
                RecipeService
                    .Instance
                    .RunningRecipes[0];

            // Skips steps one at a time until some available step belongs to the mixing minigame.
            while (recipeController
                .AvailableRecipeSteps
                .All(
                    rs =>
                        rs.MinigameID !=
                        MinigameID.Mixing))
                recipeController.SkipStep();

            // First cannot miss here because the loop above stops only once a mixing step is
            // available.
            RecipeStep
                recipeStep =
                recipeController
                    .AvailableRecipeSteps
                    .First(
                        rs =>
                            rs.MinigameID ==
                            MinigameID.Mixing);

            PersistentTimer
                progressTimer =
                recipeStep.StartProgressTimer(InitialTimerState.Running);

            // With 0.1 seconds left, the timer wait in PlayEnumerator ends almost immediately.
            progressTimer.SetRemainingTime(0.1f);

            // Restoring the step makes the mixing controller's RecipeStep non-null, so
            // PlayEnumerator takes its guided branch.
            yield return MinigameID.Mixing.MinigameController
                .RestoreRecipeStepEnumerator(
                    recipeController,
                    recipeStep);
        }
    }
}
