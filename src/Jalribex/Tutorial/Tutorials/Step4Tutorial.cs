/*
 * Runs the fourth tutorial step once the third completes. If the mixing minigame has no recipe
 * step yet, it plays two dialogs while pointing at the ready recipe step on the phone. It then
 * waits for the player to move the camera, takes the camera to the mixing overview, and highlights
 * the mixing station and then its power button, waiting on the mixer's equipment state between
 * prompts. In both cases it then waits for the mixing minigame to hide, records a tracker event
 * and shows the phone.
 */
using System.Collections;
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.Phone.Notification;
using Pelsara.Jalribex.UI.Phone.RecipeSteps;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    public class Step4Tutorial : Tutorial
    {
        /// <summary>
        /// Static, so every instance shares one reference; it is only read to poll IsMoving.
        /// </summary>
        private static
            ServiceReference<CameraController>
            cameraController;

        [SerializeField]
        private Step3Tutorial
            step3Tutorial;

        [SerializeField]
        private SaraDialog
            startSauceDialog1;

        [SerializeField]
        private SaraDialog
            startSauceDialog2;

        // ID
        // -------------------------------------------------------------------------------------------------------------
        public override TutorialID ID =>
            TutorialID.Step4;

        // METHODS
        //──────────────────────────────────────────────────────────────────────────────────────────────────────────────
        protected override void RegisterHooks()
        {
            // Chains the steps: this step starts when step three raises OnComplete.
            step3Tutorial.OnComplete +=
                Play;
        }

        protected override IEnumerator PlayEnumerator()
        {
            // Start sauce step was not started yet
            if (MinigameID.Mixing.MinigameController.RecipeStep == null)
            {
                // Input stays restricted through both dialogs and is cleared only after the second
                // one ends.
                NavigationWindow.Instance.RestrictInputToButton();

                // The phone must be fully visible before the recipe step GUI on it is highlighted.
                PhoneGUI.Instance.Show(false);
                yield return
                    PhoneGUI.Instance.WaitForVisible();

                yield return
                    startSauceDialog1.PlayDialogEnumerator(OnShowText);

                // Finds the first step with state Ready in the first running recipe, then uses
                // that step object as the key into the phone's recipe step GUIs.
                PhoneRecipeStepGUI
                    recipeStepGUI =
                    PhoneGUI.Instance
                        .PhoneRecipeStepGuis
                        .Items[
                            RecipeService.Instance
                                .RunningRecipes[0]
                                .AvailableRecipeSteps
                                .FirstOrDefault(
                                    ars =>
                                        ars.State ==
                                        RecipeStepState.Ready)];

                HighlightSystem.Instance
                    .Highlight(
                        (RectTransform)recipeStepGUI.transform,
                        0);
                HighlightSystem.Instance
                    .PointAt(
                        (RectTransform)recipeStepGUI.transform,
                        PointDirection.Left,
                        PointRectAnchor.Outside,
                        10);

                yield return
                    startSauceDialog2.PlayDialogEnumerator(OnShowText);

                NavigationWindow.Instance.ClearInputRestrictions();

                // Both scroll areas are locked while input is free, so the highlighted step stays
                // in place until the player acts.
                PhoneGUI.Instance
                    .PhoneRecipeStepGuis
                    .LockScroll();
                PhoneActionCenter.Instance.LockScroll();

                // Polls each frame until the camera starts moving, which is the signal that the
                // player has acted; the scroll locks are released right after.
                while (!cameraController.Reference.IsMoving)
                    yield
                        return null;

                // Input is restricted again so the scripted move to the mixing overview cannot be
                // interrupted.
                NavigationWindow.Instance.RestrictInputToButton();

                PhoneGUI.Instance
                    .PhoneRecipeStepGuis
                    .LockScroll(false);
                PhoneActionCenter.Instance.LockScroll(false);

                yield return NavigationWindow.Instance
                    .MoveToCameraPosition(
                        LocationID.CameraIDs.SectionOverviewIDs.Mixing.CameraPosition)
                    .WaitForCompletionEnumerator();

                // The move call's completion alone is not relied on; this also polls until the
                // camera has stopped before placing highlights on the station.
                while (cameraController.Reference.IsMoving)
                    yield
                        return null;

                // Highlight start sauce station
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

                // Wait for the start sauce minigame to appear
                yield return MinigameID.Mixing.MinigameController.WaitForShow();

                // Recorded once the mixing minigame is shown, before the power button prompt.
                tutorialEventTracker.Track();

                HighlightSystem.Instance.Hide();

                // The EquipmentSlot on the mixing button's GameObject; its State drives both waits
                // below.
                EquipmentSlot mixerButton =
                    EnvironmentButtonID.Mixing
                        .GameObject.GetComponent<EquipmentSlot>();

                // The power button is only highlighted once the mixer reaches WaitingForTurnOn,
                // and the prompt stays until it reports TurnedOn.
                while (mixerButton.State !=
                       EquipmentState.WaitingForTurnOn)
                    yield
                        return null;

                HighlightSystem.Instance.Highlight(
                    mixerButton.EquipmentPowerButton
                        .GetComponent<Collider>(),
                    40);
                HighlightSystem.Instance.PointAt(
                    mixerButton.EquipmentPowerButton
                        .transform,
                    PointDirection.Down,
                    PointRectAnchor.Outside,
                    20);

                while (mixerButton.State !=
                       EquipmentState.TurnedOn)
                    yield
                        return null;

                // Both the highlight and the pointer images are cleared, since Hide alone is also
                // called earlier without removing pointers.
                HighlightSystem.Instance.Hide();
                HighlightSystem.Instance.HidePointerImages();
            }

            // Runs whether or not the guided branch ran, so a step already in progress still ends
            // when the mixing minigame hides.
            yield return MinigameID.Mixing.MinigameController.WaitForHidden();

            tutorialEventTracker.Track();

            PhoneGUI.Instance.Show(false);
        }
    }
}
