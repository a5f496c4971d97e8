/*
 * Runs a timed kneading minigame: after the product is added, a dough is spawned into the kneading
 * area, and every TapInterval seconds the dough is asked for a knead target that stays shown for
 * TapIndicatorDuration. Each target reports back through OnKneadTargetDisappear, where any
 * non-fail result counts as an action, advances the dough's material progress and bounce, spawns
 * effects and adds score. The main coroutine stops when time runs out or ActionsReq actions are
 * done, then waits for targets still on screen before ending. kneadTargetsLeft and
 * actionsCompleted are shared between that coroutine and the callback.
 */
using UnityEngine;
using System.Collections;
using Pelsara.Jalribex.Gameplay;
using Pelsara.Jalribex.UI.Touch;
using System.Collections.Generic;
using UnityEngine.UI;
using Pelsara.Jalribex;
using DG.Tweening;
using Pelsara.Pooling;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Sheets;

namespace Pelsara.Jalribex.Gameplay.Minigames.Kneading
{
    public class Kneading : ScoreBasedMinigameController<KneadedProduct>, IOnWindowInitialized
    {
        [Header("UI")]
        [SerializeField]
        private TouchController touchController = default;
        [SerializeField]
        private Button tutorialButton = default;
        [SerializeField]
        private KneadTarget2D kneadTargetTemplate = default;
        [SerializeField]
        private Image handTemplate = default;
        [Tooltip("X axis is progression, the more progression the closer to 1 the curve should get")]
        [SerializeField]
        private AnimationCurve bounceStartProgressionCurve = default;

        [Header("Gameplay")]
        [SerializeField]
        private KneadingSheet kneadingSheet = default;
        [SerializeField]
        private AudioItemReference kneadAudio = default;
        [SerializeField]
        private AudioItemReference doughAppearsAudio = default;

        /// <summary>
        /// Default only; InitializeMinigame replaces it with the sheet's TapIndicatorDuration.
        /// </summary>
        private float tapDuration = 2f;
        /// <summary>
        /// Raised for each shown target and lowered for each disappearing one; the end sequence
        /// waits for it to reach zero.
        /// </summary>
        private int kneadTargetsLeft = 0;

        [Header("World objects")]
        [SerializeField]
        private FingerTapTween fingerTapTemplate = default;
        [SerializeField]
        private ParticleSystem kneadEffectPrefab = default;


        private KneadingArea kneadingArea = default;
        private KneadableDough kneadableDough = default;
        private SwipeDirection expectedSwipeDirection = default;
        private float swipeStartTime = default;
        private int actionsCompleted = default;
        /// <summary>
        /// Reused buffer, cleared before each fill so components from an earlier dough are not
        /// kept.
        /// </summary>
        private List<IMaterialFloatSettable> materialFloatSettables = new List<IMaterialFloatSettable>();




        public override MinigameID MinigameID => MinigameID.Kneading;

        /// <summary>
        /// Only the first record of the sheet is read.
        /// </summary>
        KneadingRecord settings => kneadingSheet[0];
        protected override ScoreSettings ScoreSettings => settings.ScoreSettings;


        // ===============================
        // Framework
        // ===============================

        protected override void InitializeMinigame()
        {
            base.InitializeMinigame();

            tapDuration = settings.TapIndicatorDuration;
        }

        /// <summary>
        /// Hooks the touch-up visual; OnDestroy unhooks it.
        /// </summary>
        public void OnWindowInitialized(Window window)
        {
            touchController.OnTouchUpEvent += OnTouchUp;
        }

        void OnTouchUp(UnityEngine.EventSystems.PointerEventData data)
        {
            SpawnTapVisual(data.position);
        }

        void SpawnTapVisual(Vector2 screenPosition)
        {
            Vector2 worldPosition;

            // Turns the screen point into the local space of the template's parent through the UI
            // camera, so the tap appears where the finger lifted.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
                fingerTapTemplate.transform.parent as RectTransform,
                screenPosition,
                uiCameraService.Reference.UICamera, out worldPosition
            );

            // The instance shares the template's parent, so the local point computed above applies
            // as is.
            var tween = fingerTapTemplate.GetInstance(fingerTapTemplate.transform.parent);

            tween.gameObject.SetActive(true);
            tween.transform.localPosition = worldPosition;
        }

        void OnDestroy()
        {
            if (touchController != null)
            {
                touchController.OnTouchUpEvent -= OnTouchUp;
            }
        }

        protected override IEnumerator GameEnumerator()
        {


            kneadingArea = LocationID.KneadingLocationIDs.KneadingArea.Get<KneadingArea>();

            // Touch input stays hidden while the product is being added.
            touchController.gameObject.SetActive(false);
            yield return AddInputsToGameEnumerator(OnProductAdded);
            touchController.gameObject.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            yield return ShowTextEnumerator();


            yield return MinigameGUI.ActivateEnumerator(GetMinigameDuration());

            // Starting at a full interval means the first target appears one TapInterval after the
            // timer starts.
            float kneadTimer = settings.TapInterval;

            tutorialButton.transform.DoScaleInTween(0, fromZero: true);
            tutorialButton.onClick.AddListener(OnTutorialButtonClick);


            actionsCompleted = 0;

            while (MinigameGUI.HasTimeLeft && (actionsCompleted < settings.ActionsReq))
            {
                kneadTimer -= Time.deltaTime;

                if (kneadTimer <= 0f)
                {
                    KneadTargetBase kneadTarget = kneadableDough.CreateKneadTarget();

                    // If the dough gives no target, this tick spawns nothing and is not counted.
                    if (kneadTarget != null)
                    {
                        kneadTarget.Show(tapDuration, OnKneadTargetDisappear);
                        kneadTargetsLeft++;
                    }

                    // Adding rather than resetting keeps the frame overshoot: with interval 1.0
                    // and a timer at -0.02, the next target is due 0.98 seconds later.
                    kneadTimer += settings.TapInterval;
                }

                yield return null;
            }

            tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);

            tutorialButton.transform.DoScaleOutTween(0);

            MinigameGUI.RemoveTimer();

            // Targets still visible after the timer is removed can still complete and score.
            yield return WaitUntilThereAreNoTargetsLeft();

            yield return new WaitForSeconds(0.5f);

            yield return EndGame();
        }

        private float GetMinigameDuration()
        {
            // Allows every required action one display plus one interval: 10 actions with duration
            // 2 and interval 1 give 30 seconds.
            return (settings.ActionsReq * (settings.TapIndicatorDuration + settings.TapInterval));
        }

        IEnumerator OnProductAdded(Product product)
        {
            // The new dough starts at material progress zero and inactive, is given the template
            // target prefab if one is set, then is parented under the area's dough transform and
            // tweened in after a one-second delay.
            kneadableDough = ResultingProduct.Spawn().GetComponent<KneadableDough>();

            materialFloatSettables.Clear();
            kneadableDough.GetComponentsInChildren(materialFloatSettables);
            SetMaterialProgress(0f);

            kneadableDough.gameObject.SetActive(false);

            if (kneadTargetTemplate != null)
            {
                kneadableDough.KneadTargetPrefab = kneadTargetTemplate.gameObject;
            }

            kneadableDough.transform.SetParent(kneadingArea.DoughTransform, false);
            kneadableDough.transform.DOAppear(0.5f, Ease.OutBounce).SetDelay(1f);
            doughAppearsAudio.Play();

            yield return null;
        }

        private void SetMaterialProgress(float progress)
        {
            for (int i = 0; i < materialFloatSettables.Count; i++)
            {
                materialFloatSettables[i].SetFloat(progress);
            }
        }

        /// <summary>
        /// Every disappearance lowers the counter, whatever the result.
        /// </summary>
        void OnKneadTargetDisappear(KneadTargetBase target, PlayerPerformance performance)
        {
            kneadTargetsLeft--;


            if (performance != PlayerPerformance.Fail)
            {
                actionsCompleted++;

                kneadAudio.Play(0f);

                // For example, 3 of 12 actions gives 0.25, which drives both the material float
                // and the bounce curve.
                var progress = (float)actionsCompleted / settings.ActionsReq;

                SetMaterialProgress(progress);

                // The curve value becomes the Y scale the dough bounces back from.
                var y = bounceStartProgressionCurve.Evaluate(progress);

                kneadableDough.BounceFromScale(new Vector3(1f, y, 1f), 0.5f);
                SpawnKneadEffect(target.WorldPosition);
            }

            // Returns early on Fail by itself, so it is safe to call before the Fail check below.
            CheckForSpawnTap(target, performance);

            // Failed targets give no score, floater or hand.
            if (performance == PlayerPerformance.Fail) return;

            AddScoreAndGiveTextualFeedback(performance, target.WorldPosition);

            SpawnHand(target.transform.position);
        }

        private void SpawnKneadEffect(Vector3 position)
        {
            // Not pooled; each effect instance is destroyed one second after placement.
            var spawnedEffect = Instantiate(kneadEffectPrefab.gameObject);
            spawnedEffect.transform.position = position;
            Destroy(spawnedEffect, 1f);
        }

        void SpawnHand(Vector3 uiWorldPosition)
        {
            // A pooled hand copies the template's parent, colour and unit scale, fades out over
            // 0.1 seconds after a 0.7-second delay, then returns to the pool.
            var fingerTip = handTemplate.gameObject.Spawn().GetComponent<Image>();

            fingerTip.transform.SetParent(handTemplate.transform.parent, false);

            fingerTip.transform.localScale = new Vector3(1f, 1f, 1f);
            fingerTip.rectTransform.position = uiWorldPosition;
            fingerTip.color = handTemplate.color;

            fingerTip.gameObject.SetActive(true);

            fingerTip.DOFade(0f, 0.1f).SetDelay(0.7f).OnComplete(()=>
            {
                fingerTip.gameObject.Despawn();
            });
        }

        void AddScoreAndGiveTextualFeedback(PlayerPerformance performance, Vector3 feedbackWorldPosition)
        {
            MinigameGUI.ScoreAndFillingStarsGui.Score += ScoreSettings.GetScoreFromPerformance(performance);
            floaterService.Reference.ShowPerformanceFloater(performance, feedbackWorldPosition);
        }

        void CheckForSpawnTap(KneadTargetBase target, PlayerPerformance performance)
        {
            if (performance == PlayerPerformance.Fail) return;

            // Only 2D targets get a tap visual; their world position goes through the main camera
            // to screen space for SpawnTapVisual.
            if (!(target is KneadTarget2D)) return;

            var screenPosition = RectTransformUtility.WorldToScreenPoint(UnityEngine.Camera.main, target.WorldPosition);

            SpawnTapVisual(screenPosition);
        }

        /// <summary>
        /// Polled once per frame until every shown target has reported back.
        /// </summary>
        IEnumerator WaitUntilThereAreNoTargetsLeft()
        {
            while (kneadTargetsLeft > 0)
            {
                yield return null;
            }
        }

        protected override IEnumerator EndGameEnumerator()
        {
            yield return floaterService.Reference.ShowFinishedFloaterAndWait();

            // The scale is saved before the Y scale-out so the dough returns to the pool at its
            // original size; the reference is cleared after despawning.
            var restoreKneadableDoughScale = kneadableDough.transform.localScale;

            kneadableDough.transform.DoScaleOutTweenY(0).OnComplete(() =>
            {
                kneadableDough.transform.localScale = restoreKneadableDoughScale;

                SimplePool.Despawn(kneadableDough);

                kneadableDough = null;
            });
        }
    }


}
