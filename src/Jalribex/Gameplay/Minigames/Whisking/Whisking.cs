/*
 * Runs the whisking minigame, where circling a finger around the whisk's starting point turns the
 * bowl contents and counts each full turn. The intro spawns the product's composition prefab,
 * shows the bowl, and builds an AngularMeasurer centred on the whisk's x and z. Each frame the
 * first touch is raycast into the scene. The angle measured from it becomes a target speed, which
 * is smoothed and summed into degrees, and every 360 in either direction counts one action and
 * updates bowl progress. When the count or time runs out, a separate routine keeps easing the
 * contents to a stop while EndGameEnumerator moves the bowl to the user. That routine is stopped
 * before the composition is despawned.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Minigames.Generic;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Touch;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Pelsara.Jalribex.Gameplay.Minigames.Whisking
{
    public class Whisking : TimeBasedMinigameController<WhiskedProduct>
    {
        [ Header("UI") ]
        [ SerializeField ] protected TouchController touchController = default;
        [ SerializeField ] private Button tutorialButton = default;
        [ Header("Gameplay") ]
        [ SerializeField ] private WhiskingSheet whiskingSheet = default;
        [ SerializeField ] private AudioItemReference whiskAudio = default;
        public override MinigameID MinigameID => MinigameID.Whisking;
        /// <summary>
        /// Settings are always read from the first row of the sheet.
        /// </summary>
        WhiskingRecord Settings => whiskingSheet[ 0 ];
        /// <summary>
        /// Looked up on first use and cached for the rest of the object's life.
        /// </summary>
        WhiskingBowl WhiskingBowl
        {
            get
            {
                if (whiskingBowl == null)
                {
                    whiskingBowl = EquipmentID.WhiskingBowl.Get<WhiskingBowl>();
                }
                return whiskingBowl;
            }
        }
        private WhiskingBowl whiskingBowl;
        private WhiskingCompositionController compositionController;
        private AngularMeasurer angularMeasurer;
        private float angularWhiskingSpeed;
        private float angularWhiskingAcceleration;
        private float instantAngularSpeed;
        /// <summary>
        /// Running sum of turned degrees, kept within ±360 by subtracting or adding a full turn
        /// when one is completed.
        /// </summary>
        private float completedDegreesIn360;
        private int actionsCompletedCount;
        private Routine slowDownContentRoutine;
        public override float MaximumScore => Settings.TimeBasedScoreSettings.MaximumScore;
        private TimeBasedScoreSettings timeBasedScoreSettings;
        protected override TimeBasedScoreSettings TimeBasedScoreSettings => timeBasedScoreSettings;
        /// <summary>
        /// Builds score settings with zero download time and clears the turn count before the base
        /// setup runs.
        /// </summary>
        protected override void InitializeMinigame()
        {
            const float downloadTime = 0.0f;
            timeBasedScoreSettings = Settings.TimeBasedScoreSettings.CreateWithDuration(downloadTime, Settings.TimeBasedScoreSettings.DesiredActionCount);
            actionsCompletedCount = 0;
            base.InitializeMinigame();
        }
        protected override IEnumerator GameEnumerator()
        {
            yield return IntroEnumerator();
            tutorialButton.transform.DoScaleInTween(0);
            tutorialButton.onClick.AddListener(OnTutorialButtonClick);
            // With a DesiredActionCount of zero the loop is skipped and the game ends at once.
            while (MinigameGUI.HasTimeLeft && actionsCompletedCount < Settings.TimeBasedScoreSettings.DesiredActionCount)
            {
                UpdateInstantAngularSpeed();
                angularWhiskingSpeed = Mathf.SmoothDamp(angularWhiskingSpeed, instantAngularSpeed, ref angularWhiskingAcceleration, TimeToLerpToTargetSpeed);
                completedDegreesIn360 += angularWhiskingSpeed * Time.deltaTime;
                // At most one turn per direction is counted per frame; any surplus over 360 stays
                // in the sum for later frames.
                if (completedDegreesIn360 >= 360.0f)
                {
                    completedDegreesIn360 -= 360.0f;
                    AddProgressOnRoundComplete();
                }
                if (completedDegreesIn360 <= -360.0f)
                {
                    completedDegreesIn360 += 360.0f;
                    AddProgressOnRoundComplete();
                }
                WhiskingBowl.UpdateContentRotation(angularWhiskingSpeed);
                yield return null;
            }
            tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
            tutorialButton.transform.DoScaleOutTween(0);
            // Started on its own routine so the contents keep slowing down while EndGame runs its
            // sequence.
            slowDownContentRoutine = Routine.Start(SlowDownContentRotationEnumerator());
            yield return EndGame();
        }
        protected override IEnumerator EndGameEnumerator()
        {
            yield return base.EndGameEnumerator();
            WhiskingBowl.SetProgress(1.0f);
            yield return floaterService.Reference.ShowFinishedFloaterAndWait();
            yield return new WaitForSeconds(0.5f);
            WhiskingBowl.DisableInput();
            yield return WhiskingBowl.MoveBowlToUserEnumerator();
            yield return new WaitForSeconds(0.5f);
            // The slow-down routine is stopped here if it has not finished, before the composition
            // it animates is returned to the pool.
            StopSlowDownContentRoutine();
            SimplePool.Despawn(compositionController);
        }
        private IEnumerator IntroEnumerator()
        {
            // The composition is spawned from the product's animation prefab and despawned by
            // EndGameEnumerator.
            compositionController = SimplePool.Spawn(ResultingProduct.AnimationPrefab).GetComponent<WhiskingCompositionController>();
            WhiskingBowl.SetProgress(0.0f);
            yield return WhiskingBowl.ShowBowlEnumerator();
            yield return compositionController.PlayFastEnumerator();
            yield return ShowTextEnumerator();
            // Velocity and the degree sum are cleared just before input is enabled;
            // angularWhiskingSpeed is not reset here.
            angularWhiskingAcceleration = 0.0f;
            completedDegreesIn360 = 0.0f;
            yield return WhiskingBowl.EnableInputEnumerator();
            touchController.gameObject.SetActive(true);
            yield return MinigameGUI.ActivateEnumerator();
            var whiskPosition = WhiskingBowl.WhiskPosition;
            // The measurer is centred on the whisk's position at the end of the intro, in the
            // horizontal x and z plane.
            angularMeasurer = new AngularMeasurer(new Vector2(whiskPosition.x, whiskPosition.z));
        }
        private void AddProgressOnRoundComplete()
        {
            whiskAudio.Play();
            actionsCompletedCount++;
            // The cap keeps bowl progress at 1 even if the count passes the desired number.
            WhiskingBowl.SetProgress(Mathf.Min(1.0f, GetProgress()));
        }
        private float GetProgress()
        {
            return (float)actionsCompletedCount / Settings.TimeBasedScoreSettings.DesiredActionCount;
        }
        /// <summary>
        /// Smoothing time falls as sensitivity rises: 0.75 gives 0.5 seconds, and 1 gives 0, so
        /// speed follows the input at once.
        /// </summary>
        private float TimeToLerpToTargetSpeed => (1.0f - Settings.Sensitivity) * 2.0f;
        /// <summary>
        /// Eases the speed toward zero each frame and ends once it is approximately zero.
        /// UpdateInstantAngularSpeed still runs, so the whisk follows the finger and the measurer
        /// keeps getting points, but its result is replaced by zero at the start of the next pass.
        /// </summary>
        private IEnumerator SlowDownContentRotationEnumerator()
        {
            while (!Mathf.Approximately(angularWhiskingSpeed, 0.0f))
            {
                instantAngularSpeed = 0.0f;
                angularWhiskingSpeed = Mathf.SmoothDamp(angularWhiskingSpeed, instantAngularSpeed, ref angularWhiskingAcceleration, TimeToLerpToTargetSpeed);
                completedDegreesIn360 += angularWhiskingSpeed * Time.deltaTime;
                WhiskingBowl.UpdateContentRotation(angularWhiskingSpeed);
                UpdateInstantAngularSpeed();
                yield return null;
            }
        }
        private void StopSlowDownContentRoutine()
        {
            if (slowDownContentRoutine == null)
            {
                return;
            }
            slowDownContentRoutine.Stop();
            slowDownContentRoutine = null;
        }
        /// <summary>
        /// Speed is zero on frames with no touch or no hit. Otherwise the whisk moves to the hit
        /// point, and the angle the measurer reports for it, negated and divided by frame time,
        /// becomes a per-second speed.
        /// </summary>
        private void UpdateInstantAngularSpeed()
        {
            instantAngularSpeed = 0.0f;
            if (GetWorldInput(out Vector3 worldPosition))
            {
                WhiskingBowl.SetWhiskPosition(worldPosition);
                angularMeasurer.AddPoint(new Vector2(worldPosition.x, worldPosition.z));
                instantAngularSpeed = -angularMeasurer.GetAngle() / Time.deltaTime;
            }
        }
        /// <summary>
        /// Only the first touch is used, and it counts only when its ray hits the gameplay mask
        /// within 3 units.
        /// </summary>
        private bool GetWorldInput(out Vector3 worldPosition)
        {
            worldPosition = Vector3.zero;
            if (touchController.TouchCount <= 0)
            {
                return false;
            }
            var fingerPosition = touchController.GetPosition(0);
            var ray = RectTransformUtility.ScreenPointToRay(UnityEngine.Camera.main, fingerPosition);
            if (!Physics.Raycast(ray, out var hit, 3.0f, Layers.GAMEPLAY_MASK))
            {
                return false;
            }
            worldPosition = hit.point;
            return true;
        }
    }
}
