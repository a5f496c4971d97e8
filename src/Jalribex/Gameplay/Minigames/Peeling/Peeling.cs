/*
 * Runs the peeling minigame as one coroutine: a product is brought from the pile onto the peel
 * spot, the player answers a series of directed swipe arrows, and each matching swipe scores,
 * plays a sound and advances the product's peel animation. Between swipes the product is turned to
 * its next angle, and it is taken away once all of its swipes are done. This repeats until the
 * timer runs out or the products are used up, then any leftovers go back to the pile. The fields
 * peelProduct, peelSteps, swipesDoneCount and lastAnimationTime hold the state of the current
 * product, and the enumerators read and update them in turn.
 */
using System.Collections;
using Pelsara.Localizations;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using static Pelsara.Jalribex.Gameplay.Locations.LocationID;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Floaters;
using Pelsara.Jalribex.UI.UIKit;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.Peeling
{
	/// <summary>
	/// Scoring, the timer GUI and the end-game flow come from ScoreBasedMinigameController; this
	/// class supplies the gameplay coroutine and the score settings.
	/// </summary>
	public class Peeling : ScoreBasedMinigameController<PeeledProduct>
	{
		[SerializeField]
		protected SwipeArrowController arrowController;

		[SerializeField]
		private Button tutorialButton;

		[Header("Gameplay")]
		[SerializeField]
		private PeelingSheet peelingSheet;
		[SerializeField]
		private AudioItemReference peelAudio;

		private GameObject peelProduct;
		private Animation peelProductAnimation;
		/// <summary>
		/// Matching swipes made on the current product; reset to 0 each time a new product starts
		/// being peeled.
		/// </summary>
		private int swipesDoneCount;
		/// <summary>
		/// Taken from the product's PeelSteps count, so each product sets how many swipes it needs.
		/// </summary>
		private int swipesToCompleteCount;
		/// <summary>
		/// Set by HandleSwipeArrowEnumerator; false when the arrow went away without a matching
		/// swipe, which makes PeelProductEnumerator skip the turn and show a new arrow for the same
		/// step.
		/// </summary>
		private bool succesfulSwipe;
		private PeelingArea peelArea;
		private PeelSteps peelSteps;
		private AnimationState peelAnimationState;
		/// <summary>
		/// Animation time of the last sampled pose, so each peel tween starts where the previous
		/// one ended.
		/// </summary>
		private float lastAnimationTime;
		private ScoreSettings scoreSettings;
		private const float ADD_DURATION = 0.5f;
		private const float REMOVE_DURATION = 0.5f;
		private const float TURN_DURATION = 0.25f;
		private const float PEEL_DURATION = 0.5f;
		private ProductsToProcess<PeeledProduct> productsToProcess = new ProductsToProcess<PeeledProduct>();

		public override MinigameID	MinigameID	{ get { return	MinigameID.Peeling; } }

		/// <summary>
		/// Gives the arrow controller this object's parent and finds the PeelingArea by its
		/// location ID, before any game starts.
		/// </summary>
		protected void Awake()
		{
			arrowController.Initialize(transform.parent);
			peelArea = PeelingLocationIDs.PeelingArea.Get<PeelingArea>();
		}

		/// <summary>
		/// Only the first row of the peeling sheet is ever read.
		/// </summary>
		private PeelingRecord	Settings	{ get { return peelingSheet[0]; } }

		/// <summary>
		/// Built lazily because it depends on ActionCount, which is known only after
		/// InitializeMinigame has filled productsToProcess.
		/// </summary>
		protected override ScoreSettings ScoreSettings
		{
			get
			{
				if (scoreSettings == null)
					scoreSettings = new ScoreSettings(Settings.ScoreSettings.StarSettings, Settings.ScoreSettings.MaximumScore, ActionCount);

				return scoreSettings;
			}
		}

		private int ActionCount => productsToProcess.ActionCount;

        protected override void InitializeMinigame()
        {
			// Cleared so the next ScoreSettings read rebuilds it with this round's action count.
			scoreSettings = null;
			// Must run before anything reads ActionCount or the product list; the following line
			// and the score settings both depend on it.
			productsToProcess.InitializeUsingActionCount(this, peelArea.ProductPositionController.PileLocation, Settings.DesiredActionCount);
			peelArea.ProductPositionController.Initialize(productsToProcess.GetInstancedProductsToProcess(), ADD_DURATION);
			base.InitializeMinigame();
		}

		public override bool	CanProduceMultiple	{ get { return true; } }

		/// <summary>
		/// The first product is added before the intro text and the timer, so it is already in
		/// place when play starts.
		/// </summary>
		protected override IEnumerator GameEnumerator()
		{
			arrowController.SetTouchEnabled(true);

			yield return AddProductEnumerator();
			yield return ShowTextEnumerator();
			yield return MinigameGUI.ActivateEnumerator(GetMinigameDuration());

			tutorialButton.transform.DoScaleInTween();
			tutorialButton.onClick.AddListener(OnTutorialButtonClick);
			// Each pass handles one product; PeelProductEnumerator adds the next product itself
			// because the previous one was set to null on removal.
			while (MinigameGUI.HasTimeLeft && productsToProcess.HasProductsToProcess)
			{
				yield return PeelProductEnumerator();
			}
			tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
			tutorialButton.transform.DoScaleOutTween();

			MinigameGUI.RemoveTimer();

			yield return new WaitForSeconds(1f);
			yield return EndGame();
		}

		/// <summary>
		/// Total time for all products and swipes. For example, with 3 products, 6 actions and an
		/// arrow duration of 1.5 s: 3 × (0.5 + 0.5) + 6 × (1.5 + 0.5 + 0.25) = 3 + 13.5 = 16.5
		/// seconds.
		/// </summary>
		private float	GetMinigameDuration()
		{
			return productsToProcess.Count * (PEEL_DURATION + ADD_DURATION) + ActionCount * (Settings.ArrowDuration + PEEL_DURATION + TURN_DURATION);
		}

		private IEnumerator PeelProductEnumerator()
		{
			if (peelProduct == null)
				yield return AddProductEnumerator();

			// Runs until this product's swipe count is reached or time runs out; either way the
			// product is then removed.
			swipesDoneCount = 0;

			while (MinigameGUI.HasTimeLeft && swipesDoneCount < swipesToCompleteCount)
			{
    			yield return HandleSwipeArrowEnumerator();

				// No turn after the last swipe or once time is up, since the product is about to
				// be removed.
				if (succesfulSwipe && swipesDoneCount < swipesToCompleteCount && MinigameGUI.HasTimeLeft)
				{
					yield return TurnIngredientEnumerator();
				}
			}

			yield return RemoveProductEnumerator();
		}

		/// <summary>
		/// Takes the next product, parents it to the peel location, caches its Animation state and
		/// PeelSteps, then rotates it to its start angle while moving it to the peel spot, both
		/// over ADD_DURATION.
		/// </summary>
		private IEnumerator AddProductEnumerator()
		{
			ProductToProcess<PeeledProduct> peeledProductToProcess = productsToProcess.ObtainProductToProcess();

			peelProduct	= peeledProductToProcess.SpawnedProduct;
			peelProduct.transform.SetParent(peelArea.PeelLocation);

			peelProductAnimation = peelProduct.GetComponent<Animation>();
			peelAnimationState = peelProductAnimation[peelProductAnimation.clip.name];

			peelSteps = peelProduct.GetComponent<PeelSteps>();
			swipesToCompleteCount = peelSteps.Count;

			peelProduct.transform.DOLocalRotateQuaternion(Quaternion.Euler(peelSteps.StartingXAngle, 0f, 0f), ADD_DURATION);
			// Advances the pile so the remaining products shift while this one moves onto the peel
			// spot.
			peelArea.ProductPositionController.MoveNext();
			yield return peelProduct.transform.DOLocalMove(Vector3.zero, ADD_DURATION).WaitForCompletionEnumerator();
		}

		/// <summary>
		/// With uniform turning the angle is a share of a full turn: for start angle 0 after 1 of 4
		/// swipes, 0 − 0.25 × 360 = −90°. Otherwise the angle stored on the step about to be swiped
		/// is used.
		/// </summary>
		private IEnumerator	TurnIngredientEnumerator()
		{
			Quaternion endRotation;

			if (peelSteps.TurnAngleUniformPerSwipe)
			{
				float turnFraction = (float) swipesDoneCount / swipesToCompleteCount;
				endRotation = Quaternion.Euler(peelSteps.StartingXAngle - turnFraction * 360f, 0f, 0f);
			}
			else
			{
				endRotation = Quaternion.Euler(peelSteps[swipesDoneCount].angle, 0f, 0f);
			}

			yield return peelProduct.transform.DOLocalRotateQuaternion(endRotation, TURN_DURATION).WaitForCompletionEnumerator();
		}

		/// <summary>
		/// Slides the product along local Z by REMOVE_DURATION units over REMOVE_DURATION seconds,
		/// then resets its peel pose to time 0 before despawning, so the pooled instance comes back
		/// unpeeled and lastAnimationTime starts again at 0.
		/// </summary>
		private IEnumerator RemoveProductEnumerator()
		{
			yield return peelProduct.transform.DOLocalMoveZ(REMOVE_DURATION, REMOVE_DURATION).WaitForCompletionEnumerator();
			SetAnimationTime(0f);
			SimplePool.Despawn(peelProduct);
			peelProduct = null;
		}
		/// <summary>
		/// Shows the arrow for the current step and polls each frame while an arrow is shown. A
		/// matching swipe scores, removes the arrow and peels further; a swipe that does not match
		/// is only cleared, so the player can try again while the arrow remains.
		/// </summary>
		private IEnumerator HandleSwipeArrowEnumerator()
		{
			ShowDirectedSwipeArrow(Settings.ArrowDuration);
			succesfulSwipe = false;
			while (arrowController.CurrentSwipeArrow != null)
			{
				if (arrowController.UserHasSwiped)
				{
					if (arrowController.DoesSwipeAngleMatchSwipeArrow(Settings.DegreesErrorMargin))
					{
						PlayerPerformance performance = arrowController.CurrentSwipeArrow.GetPerformance();
						AddScoreAndGiveTextualFeedback(performance, peelArea.PeelLocation.position);

						arrowController.RemoveSwipeArrow();

						peelAudio.Play();
						swipesDoneCount++;
						succesfulSwipe = true;
						// For example, after 2 of 4 swipes the fraction is 0.5, so the peel
						// animation is driven to half its length.
						float completeFraction = (float) swipesDoneCount / swipesToCompleteCount;
						yield return PeelToFraction(completeFraction);
					}
					// Cleared both after a matching and a non-matching swipe so the same swipe is
					// not read again on the next frame.
					arrowController.ClearUserHasSwiped();
				}

				yield return null;
			}
		}

		/// <summary>
		/// The arrow direction comes from the PeelSteps entry indexed by swipes done so far, so
		/// each swipe of a product can ask for a different direction.
		/// </summary>
		private void	ShowDirectedSwipeArrow(float duration)
		{
			SwipeArrowDirection	swipeArrowDirection = peelSteps[swipesDoneCount].swipeArrowDirection;
			float				angle = swipeArrowDirection.GetAngleFromSwipeDirection();

			arrowController.ShowSwipeArrow(duration, angle);
		}

		private void AddScoreAndGiveTextualFeedback(PlayerPerformance performance, Vector3 position)
		{
			MinigameGUI.ScoreAndFillingStarsGui.Score += ScoreSettings.GetScoreFromPerformance(performance);
			floaterService.Reference.ShowPerformanceFloater(performance, position);
		}

		/// <summary>
		/// Tweens the animation time linearly from the last pose to the target; with a 2 s clip and
		/// fraction 0.5 it moves to 1.0 s over PEEL_DURATION.
		/// </summary>
		private IEnumerator PeelToFraction(float endFraction)
		{
			float toAnimationTime = peelAnimationState.length * endFraction;
			yield return DOTween.To(SetAnimationTime, lastAnimationTime, toAnimationTime, PEEL_DURATION).SetEase(Ease.Linear).WaitForCompletionEnumerator();
		}

		/// <summary>
		/// Play, set time, Sample and Stop pose the product at exactly this time without leaving
		/// the clip running, so the tween alone controls the peel progress.
		/// </summary>
		private void SetAnimationTime(float time)
		{
			peelProductAnimation.Play();
			peelAnimationState.time		= time;
			lastAnimationTime			= time;
			peelProductAnimation.Sample();
			peelProductAnimation.Stop();
		}

		/// <summary>
		/// Sends unused products back to the pile, removes the product still on the peel spot if
		/// there is one, then clears the list and resets the position controller for the next
		/// round.
		/// </summary>
		protected override IEnumerator EndGameEnumerator()
		{
			peelArea.ProductPositionController.MoveRemainingProductsToPile();
			if (peelProduct != null)
			{
				yield return RemoveProductEnumerator();
			}

			productsToProcess.Clear();
			peelArea.ProductPositionController.Reset();
		}
	}
}
