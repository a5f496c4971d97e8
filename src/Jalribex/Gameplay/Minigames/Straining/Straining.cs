/*
 * Runs the straining minigame, where the player drags a colander from side to side until enough
 * alternating swings are made or time runs out. GameEnumerator finds the StrainingArea by
 * location, spawns the product's Strainable under the area's animated transform, and plays the
 * intro. Only then does it subscribe OnDrag to the touch controller. Each drag raycasts the finger
 * into the scene, moves the colander, and counts an action when the colander crosses a side
 * threshold opposite to the last one. Each frame the loop turns the colander's smoothed speed into
 * tilt, movement strength, particle progress and water volume. EndGameEnumerator unsubscribes
 * input, recentres the colander and despawns the Strainable.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Touch;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Pelsara.Jalribex.Gameplay.Minigames.Straining
{
    public class Straining : TimeBasedMinigameController<StrainedProduct>
    {
        [ SerializeField ] private StrainingSheet strainingSheet = default;
        [ SerializeField ] private TouchController touchController = default;
        [ SerializeField ] private Button tutorialButton = default;
        /// <summary>
        /// None is only the starting value, so the first swing to either side counts.
        /// </summary>
        enum Side { None, Left, Right }
        public override MinigameID MinigameID => MinigameID.Straining;
        /// <summary>
        /// Settings are always read from the first row of the sheet.
        /// </summary>
        StrainingRecord Settings => strainingSheet[ 0 ];
        private StrainingArea strainingArea;
        private Strainable strainable;
        [ Header("Debug values") ]
        [ SerializeField, ReadOnly ] private float movementStrength;
        [ SerializeField, ReadOnly ] private float collanderSpeed;
        [ SerializeField ] private float movementStrengthFactor = 1.0f;
        [ SerializeField ] private AudioItemReference strainMoveAudio = default;
        [ SerializeField ] private AudioItemReference waterLoopAudio = default;
        private AudioObject waterLoopAudioObject;
        private int actionsPerformedCount;
        private Side lastHitSide;
        public override float MaximumScore => Settings.TimeBasedScoreSettings.MaximumScore;
        private TimeBasedScoreSettings timeBasedScoreSettings;
        protected override TimeBasedScoreSettings TimeBasedScoreSettings => timeBasedScoreSettings;
        /// <summary>
        /// Builds the score settings with a zero download time and clears the swing count and last
        /// side, so every run starts with no progress.
        /// </summary>
        protected override void InitializeMinigame()
        {
            const float downloadTime = 0.0f;
            timeBasedScoreSettings = Settings.TimeBasedScoreSettings.CreateWithDuration(downloadTime, Settings.TimeBasedScoreSettings.DesiredActionCount);
            actionsPerformedCount = 0;
            lastHitSide = Side.None;
            base.InitializeMinigame();
        }
        /// <summary>
        /// Shrinks the side thresholds as sensitivity rises: sensitivity 1 gives 0.5, so with the
        /// default range of ±0.098 a swing counts past ±0.049, while sensitivity 0 needs the full
        /// ±0.098.
        /// </summary>
        private float HitRangeFactor => 1.0f / (1.0f + Settings.ActionSensitivity);
        protected override IEnumerator EndGameEnumerator()
        {
            yield return base.EndGameEnumerator();
            strainable.StopParticles();
            // Input is removed before the recentring tweens so a late drag cannot fight them.
            touchController.OnDragEvent -= OnDrag;
            strainingArea.AnimationTransform.DOLocalRotateQuaternion(Quaternion.identity, 0.5f);
            Vector3 localPosition = strainingArea.AnimationTransform.localPosition;
            localPosition.x = 0.0f;
            strainingArea.AnimationTransform.DOLocalMove(localPosition, 0.5f);
            yield return floaterService.Reference.ShowFinishedFloaterAndWait();
            yield return strainingArea.PlayExitAnimation();
            strainingArea.SetActive(false);
            // The area is hidden before the Strainable is returned to the pool.
            SimplePool.Despawn(strainable);
        }
        protected override IEnumerator GameEnumerator()
        {
            strainingArea = LocationID.StrainingLocationIDs.StrainingArea.Get<StrainingArea>();
            strainingArea.SetActive(true);
            strainable = ResultingProduct.SpawnInput<Strainable>();
            // worldPositionStays false keeps the prefab's local placement under the moving
            // transform.
            strainable.transform.SetParent(strainingArea.AnimationTransform, false);
            yield return strainingArea.PlayEnterAnimation();
            yield return strainable.AddContentsEnumerator();
            // The drag handler is added only after the contents animation, so the colander cannot
            // move during the intro.
            touchController.OnDragEvent += OnDrag;
            yield return MinigameGUI.ActivateEnumerator();
            float movementStartupTimer = 0.0f;
            // Sampled before the loop so the first frame's delta is measured from the real start
            // position, not from zero.
            float previousCollanderPosition = strainingArea.TransformMovementRange.Normalize(strainingArea.AnimationTransform.localPosition.x);
            collanderSpeed = 0.0f;
            float collanderAcceleration = 0.0f;
            strainable.SetProgress(0.0f);
            waterLoopAudioObject = waterLoopAudio.Play();
            tutorialButton.transform.DoScaleInTween(0);
            tutorialButton.onClick.AddListener(OnTutorialButtonClick);
            // With a DesiredActionCount of zero the loop never runs and the game goes straight to
            // its end.
            while (MinigameGUI.HasTimeLeft && actionsPerformedCount < Settings.TimeBasedScoreSettings.DesiredActionCount)
            {
                if(!(movementStartupTimer >= 1.0f))
                {
                    movementStartupTimer += Time.deltaTime;
                }
                float currentCollanderPosition = strainingArea.TransformMovementRange.Normalize(strainingArea.AnimationTransform.localPosition.x);
                // Speed is the per-frame change of the normalized position, smoothed over about
                // 0.2 seconds, so it is per frame and not per second.
                collanderSpeed = Mathf.SmoothDamp(collanderSpeed, currentCollanderPosition - previousCollanderPosition, ref collanderAcceleration, 0.2f);
                Vector3 rotationAngles = strainingArea.AnimationTransform.eulerAngles;
                // The area turns speed into a clamped tilt on the z angle, opposite in sign to the
                // movement.
                rotationAngles.z = strainingArea.GetCollanderRotationFromSpeed(collanderSpeed);
                strainingArea.AnimationTransform.eulerAngles = rotationAngles;
                previousCollanderPosition = currentCollanderPosition;
                movementStrength = Mathf.Abs(collanderSpeed) * movementStrengthFactor;
                strainable.SetMovementStrength(Mathf.Clamp01(movementStrength));
                float progress = GetProgress();
                strainable.SetProgress(progress);
                // Water gets quieter as progress rises: at 6 of 12 swings the volume is 0.5.
                waterLoopAudioObject.volume = 1 - progress;
                yield return null;
            }
            tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
            tutorialButton.transform.DoScaleOutTween(0);
            // Progress is forced to 1 whether the loop ended on count or on time.
            strainable.SetProgress(1.0f);
            waterLoopAudioObject.Stop();
            yield return EndGame();
        }
        private float GetProgress()
        {
            // Capped at 1; for example 6 of 12 desired actions gives 0.5.
            return Mathf.Min(1.0f, (float)actionsPerformedCount / Settings.TimeBasedScoreSettings.DesiredActionCount);
        }
        private void OnDrag(PointerEventData data)
        {
            UpdateCollanderPosition(data.position);
        }
        /// <summary>
        /// Only rays that hit the gameplay mask within 3 units move the colander; a miss leaves it
        /// where it is.
        /// </summary>
        private void UpdateCollanderPosition(Vector2 fingerPosition)
        {
            var ray = RectTransformUtility.ScreenPointToRay(UnityEngine.Camera.main, fingerPosition);
            if (Physics.Raycast(ray, out var hit, 3.0f, Layers.GAMEPLAY_MASK))
            {
                var collanderPosition = strainingArea.AnimationTransform.position;
                // Only the world z is copied from the hit, and the side test then reads the
                // resulting local x.
                collanderPosition.z = hit.point.z;
                strainingArea.AnimationTransform.position = collanderPosition;
                Vector3 localPosition = strainingArea.AnimationTransform.localPosition;
                // The side tests use the position before elastic retargeting, so a finger dragged
                // past the range still counts as a hit.
                if (localPosition.x < strainingArea.TransformMovementRange.Min * HitRangeFactor)
                {
                    AddProgressIfHitSideNotTheSameAsLast(Side.Left);
                }
                if (localPosition.x > strainingArea.TransformMovementRange.Max * HitRangeFactor)
                {
                    AddProgressIfHitSideNotTheSameAsLast(Side.Right);
                }
                // The elastic mapping then limits how far the colander is actually drawn beyond
                // its movement range.
                localPosition = strainingArea.RetargetCollanderPosition(localPosition);
                strainingArea.AnimationTransform.localPosition = localPosition;
            }
        }
        /// <summary>
        /// Counts a swing only when the side changes, so staying on or returning to the same side
        /// adds nothing; Left, Right, Left gives three actions.
        /// </summary>
        private void AddProgressIfHitSideNotTheSameAsLast(Side hitSide)
        {
            if (hitSide != lastHitSide)
            {
                strainMoveAudio.Play();
                actionsPerformedCount++;
                lastHitSide = hitSide;
            }
        }
    }
}
