/*
 * Runs the timed rolling minigame, in which the player swipes along shown arrows to flatten dough.
 * Initialization builds a shuffled list of evenly spaced arrow angles and the growth applied per
 * matched swipe. The game coroutine spawns the dough and a rolling pin, starts a timer, then plays
 * rounds until time runs out or enough arrows are matched. Each round shows one arrow; a matching
 * swipe scores, flattens the dough and plays the pin's roll. The end coroutine moves the dough
 * away, then returns the dough, pin and ring to their pooled or hidden state. All tuning comes
 * from row 0 of the rolling sheet.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Locations.Minigames.Rolling;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Gameplay.Minigames.UI;
using Pelsara.Jalribex.Gameplay.Products;
using UnityEngine.UI;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using UnityEngine;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Minigames.Rolling;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.Gameplay.Minigames.Rolling
{
    public class Rolling : ScoreBasedMinigameController<RolledProduct>
    {
        #region Serialized Fields

        [Header("World objects")]
        [SerializeField]
        private RollingLocationID doughLocationID;

        /// <summary>
        /// Marker of the fully rolled size, made once in Awake and shown only during a game.
        /// </summary>
        private GameObject radiusRingInstance;

        [SerializeField]
        private GameObject radiusRingPrefab;


        [Header("Gameplay")]
        [SerializeField]
        private RollingSheet rollingSheet;

        [SerializeField]
        protected SwipeArrowController arrowController;

        [SerializeField]
        private AudioItemReference doughAppearsAudio;

        #endregion

        #region Private & protected variables

        /// <summary>
        /// Reused for each dough, so collecting the components does not allocate a new list.
        /// </summary>
        private readonly List<IMaterialFloatSettable> materialFloatSettables = new List<IMaterialFloatSettable>();

        [SerializeField]
        private Button tutorialButton;

        /// <summary>
        /// Counts matched arrows only; a missed arrow does not add to it.
        /// </summary>
        private int arrowsCompleted;

        private RollableDough rollableDough;
        
        [SerializeField]
        private readonly float maxDoughScale = 1.7f;
        /// <summary>
        /// Scale added to X and Z per matched swipe, set in PopulateAngles.
        /// </summary>
        private float rollStep;
        
        [SerializeField]
        private PrefabSpawner rollingPinMovementSpawner;
        private RollingPinMovement rollingPinMovement;

        #endregion

        #region Unity Messages

        private void Awake()
        {
            arrowController.Initialize(transform);

            radiusRingInstance = Instantiate(radiusRingPrefab);
            radiusRingInstance.transform.SetParent(this.doughLocationID.Transform, false);
            // Scaled to maxDoughScale, the size the dough reaches after all required swipes.
            radiusRingInstance.transform.localScale = UnityEngine.Vector3.one * maxDoughScale;
            radiusRingInstance.transform.localPosition = new Vector3(0.006f, 0, 0.002f);
            radiusRingInstance.SetActive(false);
        }

        

        #endregion

        #region Minigame Initialization and State Restore

        protected override void InitializeMinigame()
        {
            base.InitializeMinigame();
            this.arrowsCompleted = 0;
            PopulateAngles();
        }

        private void PopulateAngles()
        {
            // For example, ActionsReq 4 gives the angles 0, 90, 180 and 270 in shuffled order and
            // a rollStep of (1.7 - 1) / 4 = 0.175. Four matches then take a dough of scale 1 to
            // 1.7 on X and Z, the ring's size.
            this.rollAngles.Clear();
            rollAngleIndex = 0;
            var angleStep = 360f / this.rollingSheet[0].ActionsReq;
            var angle = 0f;
            for (int i = 0; i < this.rollingSheet[0].ActionsReq; i++)
            {
                rollAngles.Add(angle);
                angle += angleStep;
            }
            this.rollAngles.Shuffle();
            var minDoughScale = 1f;

            rollStep = (maxDoughScale - minDoughScale) / rollingSheet[0].ActionsReq;
        }

        #endregion

        #region Minigame Implementation (Initialize, Game, EndGame...)

        public override MinigameID MinigameID
        {
            get { return MinigameID.Rolling; }
        }

        protected override IEnumerator GameEnumerator()
        {
            arrowController.SetTouchEnabled(false);
            radiusRingInstance.SetActive(true);

            yield return AddInputsToGameEnumerator(OnProductAdded);

            yield return ShowTextEnumerator();

            arrowController.SetTouchEnabled(true);

            // Must follow AddInputsToGameEnumerator, because GetMinigameDuration reads
            // rollingPinMovement, which OnProductAdded creates.
            yield return MinigameGUI.ActivateEnumerator(GetMinigameDuration());
            tutorialButton.transform.DoScaleInTween(0, true, true);
            // The listener is added for each game and removed after the loop, so repeated games do
            // not stack handlers.
            tutorialButton.onClick.AddListener(OnTutorialButtonClick);

            // Ends on timeout or once ActionsReq arrows are matched, whichever comes first.
            while (MinigameGUI.HasTimeLeft && this.arrowsCompleted < this.rollingSheet[0].ActionsReq)
            {
                yield return RoundEnumerator();
            }
            tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
            tutorialButton.transform.DoScaleOutTween(0, true, true);
            MinigameGUI.RemoveTimer();

            yield return EndGame();
        }

        private float GetMinigameDuration()
        {
            // Leaves time for every required arrow plus its pin roll; for example, 4 arrows of 2 s
            // each with a 1 s roll give 4 × (2 + 1) = 12 seconds.
            return this.rollingSheet[0].ActionsReq * (this.rollingSheet[0].ArrowDuration + this.rollingPinMovement.TotalDuration);
        }

        private IEnumerator OnProductAdded(Product product)
        {
            var dough = ResultingProduct.SpawnInputAt(this.doughLocationID.Transform);

            // Hidden at once and brought in by DOAppear after a one-second delay.
            dough.SetActive(false);
            UpdateMaterials(dough);
            
            rollableDough = dough.GetComponent<RollableDough>();
            rollableDough.transform.DOAppear(0.5f, Ease.OutBounce).SetDelay(1);
            
            doughAppearsAudio.Play();

            rollingPinMovementSpawner.gameObject.SetActive(true);
            // The spawner is activated first and then makes the pin. The pin takes the dough's
            // parent, position and rotation so its roll lines up with the dough.
            rollingPinMovement = rollingPinMovementSpawner.Instantiate<RollingPinMovement>();

            rollingPinMovement.transform.SetParent(dough.transform.parent, false);
            rollingPinMovement.transform.position = dough.transform.position;
            rollingPinMovement.transform.rotation = dough.transform.rotation;

            yield return null;
        }

        private void UpdateMaterials(GameObject dough)
        {
            materialFloatSettables.Clear();
            dough.GetComponentsInChildren(materialFloatSettables);
            for (int i = 0; i < materialFloatSettables.Count; i++)
            {
                // Every IMaterialFloatSettable under the dough gets the value 1.
                materialFloatSettables[i].SetFloat(1);
            }
        }

        private IEnumerator RoundEnumerator()
        {
            ShowRandomDirectionSwipeArrow(this.rollingSheet[0].ArrowDuration);
            // Loops until the controller has no current arrow; a matching swipe removes it here.
            while (arrowController.CurrentSwipeArrow != null)
            {
                if (arrowController.UserHasSwiped)
                {
                    // A swipe outside the error margin is only cleared, so the player can try
                    // again while the arrow remains.
                    if (this.arrowController.DoesSwipeAngleMatchSwipeArrow(this.rollingSheet[0].DegreesErrorMargin))
                    {
                        // Read before the arrow is removed.
                        PlayerPerformance performance = arrowController.CurrentSwipeArrow.GetPerformance();
                        this.arrowController.RemoveSwipeArrow();
                        

                        Vector3 position = doughLocationID.Transform.position;
                        AddScoreAndGiveTextualFeedback(performance, position);

                        Vector2 flattenScale = UnityEngine.Vector2.one * rollStep;
                        rollableDough.Flatten(flattenScale, 0.3f);
                        this.arrowsCompleted++;
                        // Waits for the pin to roll in the swiped direction before the round
                        // continues.
                        yield return rollingPinMovement.Roll(arrowController.UserSwipedAngle);
                    }

                    arrowController.ClearUserHasSwiped();
                }

                yield return null;
            }

            // The index advances after every round, matched or not, and wraps to 0 after the last
            // angle; with 4 angles it goes 0, 1, 2, 3, 0.
            if (rollAngleIndex < rollAngles.Count - 1)
            {
                rollAngleIndex++;
            }
            else
            {
                rollAngleIndex = 0;
            }
        }

        private void ShowRandomDirectionSwipeArrow(float duration)
        {
            arrowController.ShowSwipeArrow(duration, rollAngles[rollAngleIndex]);
        }

        private void AddScoreAndGiveTextualFeedback(PlayerPerformance performance, Vector3 position)
        {
            MinigameGUI.ScoreAndFillingStarsGui.Score +=
                (int)this.rollingSheet[0].ScoreSettings.GetScoreFromPerformance(performance);
            MinigameController.floaterService.Reference.ShowPerformanceFloater(performance, position);
        }

        #endregion

        #region Minigame EndGame and Dispose

        protected override IEnumerator EndGameEnumerator()
        {
            yield return MinigameController.floaterService.Reference.ShowFinishedFloaterAndWait();

            // Hide dough like we want it to
            yield return rollableDough.transform
                .DOLocalMove(DOUGHT_HIDE_POSITION, 0.5f)
                .OnComplete
                    (
                        () =>
                        {
                            // Cleanup runs once the dough is out of view: the dough returns to the
                            // pool, the pin is removed and the ring is hidden, so the next game
                            // starts without them.
                            SimplePool.Despawn(rollableDough.gameObject);
                            rollableDough = null;
                            rollingPinMovementSpawner.Remove();
                            radiusRingInstance.SetActive(false);
                        })
                .WaitForCompletionEnumerator();
        }
        
        #endregion

        #region Minigame implementation

        private static readonly Vector3 DOUGHT_HIDE_POSITION = new Vector3(0, 0, -0.661f);
        private readonly List<float> rollAngles = new List<float>();
        private int rollAngleIndex;

        /// <summary>
        /// Always row 0 of the sheet, as everywhere else in this class.
        /// </summary>
        private RollingRecord Settings
        {
            get { return this.rollingSheet[0]; }
        }

        protected override ScoreSettings ScoreSettings
        {
            get { return this.Settings.ScoreSettings; }
        }

        #endregion
    }
}
