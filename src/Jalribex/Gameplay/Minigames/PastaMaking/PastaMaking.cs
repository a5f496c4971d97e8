/*
 * Runs the timed pasta-cranking minigame. Touches are raycast onto the machine, and the handle is
 * posed to match. A smoothed angular speed of the finger around the handle pivot builds up
 * degrees, and each full 360 degrees counts as one completed action that advances the machine's
 * progress. The loop ends when time runs out or the desired number of actions is reached. The end
 * sequence then fills any missing progress and presents the pasta. IntroEnumerator has to run
 * before the loop, because it creates the angular measurer that every frame's input uses.
 */
using DG.Tweening;
using Pelsara.Framework.Routines;
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Generic;
using Pelsara.Jalribex.Sheets;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.UI;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.UI.Touch;
using Pelsara.Jalribex.Audio;

namespace Pelsara.Jalribex.Gameplay.Minigames.PastaMaking
{
    public class PastaMaking : TimeBasedMinigameController<PastaProduct>
    {
        [Header("UI")]
        [SerializeField] protected TouchController touchController;
        [SerializeField] private Button tutorialButton;

        [Header("Gameplay")]
        [SerializeField] private PastaMakingSheet pastaMakingSheet;
        [SerializeField] private AudioItemReference wheelTurnAudio;
        [SerializeField] private AudioItemReference pastaComesOutAudio;
        /// <summary>
        /// Seconds left before the pasta-coming-out sound is stopped. Each completed round resets
        /// it to 1, so the sound stops a second after cranking stalls.
        /// </summary>
        private float timeOutPastaComesOutAudio;

        private PastaMachine PastaMachine
        {
            get
            {
                if (pastaMachine == null)
                {
                    // Looked up lazily by equipment ID on first use and cached after that.
                    pastaMachine = EquipmentID.PastaMachine.Get<PastaMachine>();
                }

                return pastaMachine;
            }
        }

        private PastaMachine pastaMachine;

        //Measurer Things
        private AngularMeasurer angularMeasurer;
        private float angularCrankingSpeed;
        private float angularCrankingAcceleration;
        private float instantAngularSpeed;
        private float completedDegreesIn360;

        private int actionsCompletedCount;

        private TimeBasedScoreSettings timeBasedScoreSettings;

        /// <summary>
        /// Higher sensitivity gives faster smoothing. Sensitivity 0.75 gives a smooth time of 0.5
        /// s, 0 gives 2 s, and 1 gives 0.
        /// </summary>
        private float TimeToLerpToTargetSpeed { get { return (1f - Settings.Sensitivity) * 2f; } }

        //MinigameController
        public override MinigameID MinigameID { get { return MinigameID.PastaMaking; } }

        private PastaMakingRecord Settings
        {
            get
            {
                // Only the first record of the sheet is used.
                return pastaMakingSheet[0];
            }
        }

        public override float MaximumScore
        {
            get { return Settings.TimeBasedScoreSettings.MaximumScore; }
        }

        protected override TimeBasedScoreSettings TimeBasedScoreSettings
        {
            get { return timeBasedScoreSettings; }
        }

        protected override void InitializeMinigame()
        {
            var actionDuration = 0f;
            // Scoring settings are rebuilt for every run with an action duration of 0 and the
            // sheet's desired action count.
            timeBasedScoreSettings = Settings.TimeBasedScoreSettings.CreateWithDuration(actionDuration, Settings.TimeBasedScoreSettings.DesiredActionCount);

            actionsCompletedCount = 0;

            base.InitializeMinigame();
        }

        protected override IEnumerator GameEnumerator()
        {
            yield return IntroEnumerator();
            yield return MinigameGUI.ActivateEnumerator();
            PastaMachine.EnableInput();

            tutorialButton.transform.DoScaleInTween(0);
            tutorialButton.onClick.AddListener(OnTutorialButtonClick);

            while (MinigameGUI.HasTimeLeft && actionsCompletedCount < Settings.TimeBasedScoreSettings.DesiredActionCount)
            {
                instantAngularSpeed = GetInstantAngularSpeed();

                // SmoothDamp eases the cranking speed toward this frame's raw speed. When the
                // finger lifts, the raw speed is 0 and the cranking speed decays instead of
                // stopping dead.
                angularCrankingSpeed = Mathf.SmoothDamp(
                    angularCrankingSpeed,
                    instantAngularSpeed, 
                    ref angularCrankingAcceleration, 
                    TimeToLerpToTargetSpeed);

                // Only forward cranking adds degrees, so turning backwards never removes progress
                // that is already earned.
                if (angularCrankingSpeed > 0f)
                {
                    completedDegreesIn360 += angularCrankingSpeed * Time.deltaTime;
                    // At most one round is counted per frame. For example, 350 degrees plus 300
                    // deg/s × 0.05 s reaches 365, which counts a round and carries 5 over. Any
                    // excess beyond one more round is left for the following frames.
                    if (completedDegreesIn360 >= 360f)
                    {
                        completedDegreesIn360 -= 360f;
                        AddProgressAndScoreOnRoundComplete();
                    }
                }

                if (timeOutPastaComesOutAudio > 0f)
                {
                    timeOutPastaComesOutAudio -= Time.deltaTime;
                    if (timeOutPastaComesOutAudio <= 0f)
                    {
                        pastaComesOutAudio.StopLast();
                    }
                }

                yield return null;
            }

            // The listener is removed so a later run does not add a second one.
            tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
            tutorialButton.transform.DoScaleOutTween(0);

            yield return EndGame();
        }

        private IEnumerator IntroEnumerator()
        {
            yield return PastaMachine.ShowPastaAndPlateEnumerator();

            touchController.gameObject.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            Vector3 handlePosition = PastaMachine.PivotHandle.position;
            // The measurer works in the world Z-Y plane around the handle pivot, the same plane
            // that touch points are projected into below.
            angularMeasurer = new AngularMeasurer(new Vector2(handlePosition.z, handlePosition.y));

            // Only the smoothing velocity and the degree count are reset here.
            // angularCrankingSpeed keeps its last value.
            angularCrankingAcceleration = 0f;
            completedDegreesIn360 = 0f;

            yield return ShowTextEnumerator();
        }

        private void AddProgressAndScoreOnRoundComplete()
        {
            wheelTurnAudio.Play();
            timeOutPastaComesOutAudio = 1f;
            pastaComesOutAudio.PlayIfNotPlaying();

            actionsCompletedCount++;
            var progress = GetProgress();

            // Progress is clamped to 1 before it is passed to the machine.
            PastaMachine.SetProgress(Mathf.Min(1f, progress));
        }

        private float GetProgress()
        {
            // For example, 3 of 12 desired actions gives 0.25.
            return (float) actionsCompletedCount / (float) Settings.TimeBasedScoreSettings.DesiredActionCount;
        }

        protected override IEnumerator EndGameEnumerator()
        {
            yield return base.EndGameEnumerator();
            PastaMachine.DisableInput();

            // When time ran out first, the machine is still run to full progress. The half-second
            // wait matches the length of SetProgress's material fade.
            if (GetProgress()<1f)
            {
                pastaComesOutAudio.PlayIfNotPlaying();
                PastaMachine.SetProgress(1f);

                yield return new WaitForSeconds(0.5f);
            }

            pastaComesOutAudio.StopLast();

            // The finished floater is shown before the plate carries the strips to the player.
            yield return MinigameController.floaterService.Reference.ShowFinishedFloaterAndWait();
            yield return PastaMachine.MovePastaStripsToUserEnumerator();
        }

        private float GetInstantAngularSpeed()
        {
            if (GetWorldInput(out Vector3 worldPosition))
            {
                // The handle follows the touch point even while the speed is still being smoothed.
                PastaMachine.SetHandleRotationToMatchPoint(worldPosition);
                angularMeasurer.AddPoint(new Vector2(worldPosition.z, worldPosition.y));

                // The measurer's angle for this frame is divided by deltaTime to make a rate. It
                // is negated so the counted cranking direction comes out positive.
                return -angularMeasurer.GetAngle() / Time.deltaTime;
            }

            return 0f;
        }

        private bool GetWorldInput(out Vector3 worldPosition)
        {
            worldPosition = Vector3.zero;

            // Only the first touch is used.
            if (touchController.TouchCount > 0)
            {
                var touchPosition = touchController.GetPosition(0);
                var camera = UnityEngine.Camera.main;
                Ray touchRay = RectTransformUtility.ScreenPointToRay(camera, touchPosition);

                // Only hits within 3 units on the gameplay layers count. Touches that miss produce
                // no input and give a speed of 0.
                if (Physics.Raycast(touchRay, out RaycastHit hit, 3f, Layers.GAMEPLAY_MASK))
                {
                    worldPosition = hit.point;
                    return true;
                }
            }

            return false;
        }
    }
}
