/*
 * Runs the wrapping minigame: products wait in a pile, move one at a time to the wrap location,
 * and are wrapped by a sequence of directed swipes. Each matching swipe adds score by performance
 * and scrubs the product's wrap animation further along. GameEnumerator adds the first product,
 * shows the intro, starts the timer, and then repeats WrapProductEnumerator until time or actions
 * run out. productsToProcess supplies the products and counts actions, and that count sizes both
 * the score settings and the time limit.
 */
using DG.Tweening;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Wrapping;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.UIKit;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.Wrapping
{
	public class Wrapping : ScoreBasedMinigameController<WrappedProduct>
	{
		private const float ADD_DURATION = .5f;

		private const float REMOVE_DURATION = .5f;
		private const float WRAP_DURATION = .5f;

		[SerializeField]
		protected SwipeArrowController arrowController = default;

		[SerializeField]
		private Button tutorialButton = default;

		[Header( "Gameplay" )]
		[SerializeField]
		private WrappingSheet wrappingSheet;

		private GameObject wrapVisual;
		private Animation wrapVisualAnimation;
		/// <summary>
		/// These are per-product counters: swipes done on the current product, and swipes it needs,
		/// taken from its WrapSteps.
		/// </summary>
		private int productSwipesDoneCount;
		private int productSwipesToCompleteCount;

		private WrapSteps wrapSteps;
		private ProductsToProcess<WrappedProduct> productsToProcess = new ProductsToProcess<WrappedProduct>();
		private AnimationState wrapAnimationState;
		/// <summary>
		/// This is where the next scrub tween starts, so each wrap step continues from where the
		/// last one stopped.
		/// </summary>
		private float lastAnimationTime;
		private WrappingArea wrappingArea;
		private ProductPositionController productPositionController;
		private ScoreSettings scoreSettings;

		public override MinigameID MinigameID
		{
			get
			{
				return MinigameID.Wrapping;
			}
		}

        public override bool CanProduceMultiple
        {
            get
            {
                return true;
            }
        }

        private WrappingRecord Settings
		{
			get
			{
				// Only the first sheet row is read.
				return wrappingSheet[ 0 ];
			}
		}

		protected override ScoreSettings ScoreSettings
		{
			get
			{
				// This is built on first use because it needs ActionCount, which is only known
				// after InitializeMinigame, and InitializeMinigame clears it for each round.
				if( scoreSettings == null )
				{
					scoreSettings = new ScoreSettings( Settings.ScoreSettings.StarSettings, Settings.ScoreSettings.MaximumScore, ActionCount );
				}

				return scoreSettings;
			}
		}

		private int ActionCount
		{
			get
			{
				return productsToProcess.ActionCount;
			}
		}

        protected void Awake()
		{
            arrowController.Initialize(transform.parent);

            wrappingArea = LocationID.WrappingLocationIDs.WrappingArea.Get<WrappingArea>();
			productPositionController = wrappingArea.ProductPositionController;
		}

		protected override void InitializeMinigame()
		{
			// It is cleared before products are set up so that ScoreSettings is rebuilt with the
			// new action count.
			scoreSettings = null;
			productsToProcess.InitializeUsingActionCount( this, wrappingArea.ProductPositionController.PileLocation, Settings.DesiredActionCount );
			productPositionController.Initialize( productsToProcess.GetInstancedProductsToProcess(), ADD_DURATION );

			base.InitializeMinigame();
		}

		protected override IEnumerator GameEnumerator()
		{
			// The first product is placed before the intro text and the timer start.
			yield return AddProductEnumerator();
			yield return new WaitForSeconds( ADD_DURATION );
			yield return ShowTextEnumerator();
			yield return MinigameGUI.ActivateEnumerator( GetMinigameDuration() );

			arrowController.SetTouchEnabled( true );

            tutorialButton.transform.DoScaleInTween();
			tutorialButton.onClick.AddListener(OnTutorialButtonClick);

			// WrapProductEnumerator brings in the next product itself whenever none is at the wrap
			// location.
			while ( MinigameGUI.HasTimeLeft && productsToProcess.HasActionsLeft )
			{
				yield return WrapProductEnumerator();
			}

			tutorialButton.onClick.RemoveListener( OnTutorialButtonClick );
			tutorialButton.transform.DoScaleOutTween();

			MinigameGUI.RemoveTimer();

			// Unwrapped leftovers go back to the pile, with a one second pause before EndGame.
			productPositionController.MoveRemainingProductsToPile();
			yield return new WaitForSeconds( 1.0f );

			yield return EndGame();
			productPositionController.Reset();
		}

		private float GetMinigameDuration()
		{
			// One second per product plus arrow and wrap time per action. Example: 3 products, 9
			// actions and ArrowDuration 1.5 give 3 + 9 × 2 = 21 seconds.
			return productsToProcess.Count * 1.0f + productsToProcess.ActionCount * ( Settings.ArrowDuration + WRAP_DURATION );
		}

		private IEnumerator WrapProductEnumerator()
		{
			// GameEnumerator places the first product. Later ones arrive here because
			// RemoveProductEnumerator sets wrapVisual to null.
			if( wrapVisual == null )
			{
				yield return AddProductEnumerator();
			}

			productSwipesDoneCount = 0;

			// If time runs out part way through, the product is still slid off and despawned.
			while ( MinigameGUI.HasTimeLeft && productSwipesDoneCount < productSwipesToCompleteCount )
			{
				yield return HandleSwipeArrowEnumerator();
			}

			yield return RemoveProductEnumerator();
		}

		private IEnumerator AddProductEnumerator()
		{
			ProductToProcess<WrappedProduct> wrappedProductToProcess = productsToProcess.ObtainProductToProcess();

			wrapVisual = wrappedProductToProcess.SpawnedProduct;
			wrapVisual.transform.SetParent( wrappingArea.WrapLocation );

			wrapVisualAnimation = wrapVisual.GetComponent<Animation>();
			// The animation is rewound and stopped, then the default clip's state is cached so
			// SetAnimationTime can scrub it. Time 0 shows the product unwrapped.
			wrapVisualAnimation.Rewind();
			wrapVisualAnimation.Stop();
			wrapAnimationState = wrapVisualAnimation[wrapVisualAnimation.clip.name];
			SetAnimationTime( 0.0f );

			wrapSteps = wrapVisual.GetComponent<WrapSteps>();
			productSwipesToCompleteCount = wrapSteps.SwipeDirections.Count;

            // Rotation and movement run together for the same duration, and only the movement is
            // awaited.
            productPositionController.MoveNext();
            wrapVisual.transform.DOLocalRotateQuaternion(Quaternion.identity, ADD_DURATION);
			yield return wrapVisual.transform.DOLocalMove( Vector3.zero, ADD_DURATION ).WaitForCompletionEnumerator();
		}

		private IEnumerator RemoveProductEnumerator()
		{
			// The product slides one unit along local Z. Its animation is reset to 0 so the pooled
			// instance shows unwrapped when it is reused.
			yield return wrapVisual.transform.DOLocalMoveZ( 1.0f, REMOVE_DURATION ).WaitForCompletionEnumerator();

			SetAnimationTime( 0.0f );
			SimplePool.Despawn( wrapVisual );
			wrapVisual = null;
		}

		private IEnumerator HandleSwipeArrowEnumerator()
		{
			ShowDirectedSwipeArrow( Settings.ArrowDuration );

			// Only a matching swipe removes the arrow here. A non-matching swipe just clears the
			// swipe flag and the same arrow stays.
			while ( arrowController.CurrentSwipeArrow != null )
			{
				if ( arrowController.UserHasSwiped )
				{
					if ( arrowController.DoesSwipeAngleMatchSwipeArrow( Settings.DegreesErrorMargin ) )
					{
						PlayerPerformance performance = arrowController.CurrentSwipeArrow.GetPerformance();
						AddScoreAndGiveTextualFeedback( performance, wrappingArea.WrapLocation.position );
						arrowController.RemoveSwipeArrow();

						productsToProcess.ReportActionPerformed();

						productSwipesDoneCount++;
						// Example: 2 of 4 swipes gives 0.5, so the animation is scrubbed to half
						// the clip length.
						float completeFraction = productSwipesDoneCount / ( float ) productSwipesToCompleteCount;
						yield return WrapUpToFraction( completeFraction );
					}

					arrowController.ClearUserHasSwiped();
				}

				yield return null;
			}
		}

		private void ShowDirectedSwipeArrow( float duration )
		{
			// Right is the fallback when there is no WrapSteps. The index is the count of swipes
			// done, which is the next step.
			SwipeArrowDirection swipeDirection = SwipeArrowDirection.Right;
			if ( wrapSteps != null )
			{
				swipeDirection = wrapSteps.SwipeDirections[ productSwipesDoneCount ];
			}

			float degrees = swipeDirection.GetAngleFromSwipeDirection();
			arrowController.ShowSwipeArrow( duration, degrees );
		}

		private void AddScoreAndGiveTextualFeedback( PlayerPerformance performance, Vector3 position )
		{
			MinigameGUI.Score += ScoreSettings.GetScoreFromPerformance( performance );
			floaterService.Reference.ShowPerformanceFloater( performance, position );
		}

		private IEnumerator WrapUpToFraction( float endFraction )
		{
			float toAnimationTime = wrapAnimationState.length * endFraction;

			// The tween runs linearly from lastAnimationTime over WRAP_DURATION, and each call to
			// SetAnimationTime updates that start point.
			yield return DOTween.To( SetAnimationTime, lastAnimationTime, toAnimationTime, WRAP_DURATION ).SetEase( Ease.Linear ).WaitForCompletionEnumerator();
		}

		private void SetAnimationTime( float time )
		{
			// Play, set the time, Sample, then Stop poses the object at that exact time without
			// leaving the animation running.
			wrapVisualAnimation.Play();
			wrapAnimationState.time = time;
			lastAnimationTime = time;
			wrapVisualAnimation.Sample();
			wrapVisualAnimation.Stop();
		}

        protected override IEnumerator EndGameEnumerator()
        {
            // A product still being wrapped when the game ends is removed and despawned before the
            // list is cleared.
            if (wrapVisual != null)
			{
                yield return RemoveProductEnumerator();
            }
			productsToProcess.Clear();
        }
    }
}
