/*
 * Drives the slicing minigame. GameEnumerator runs the intro, starts the timer and brings products
 * in one at a time until time or products run out. A downward swipe while userMaySlice is set
 * freezes the width swing, snaps the knife to the current step and plays its animation. The
 * animation event calls back into SliceEnumerator, which scores the frozen width fraction and
 * animates the step. A fully cut product fills its bowl and slides out, and clearing
 * currentSliceable ends that product's wait. EndGameEnumerator waits on knifeIsSlicing and
 * movingOutProduct before teardown.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Minigames.Bowls;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Floaters;
using Pelsara.Jalribex.UI.Touch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Pelsara.Jalribex.UI.UIKit;

namespace Pelsara.Jalribex.Gameplay.Minigames.Slicing
{
	public class Slicing : ScoreBasedMinigameController<SlicedProduct>
	{
		private ProductsToProcess<SlicedProduct> productsToProcess = new ProductsToProcess<SlicedProduct> ();

		#region Overrides of MinigameController

		public override MinigameID MinigameID
		{
			get
			{
				return MinigameID.Slicing;
			}
		}

		public override bool CanProduceMultiple
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region Settings

		[SerializeField]
		private TouchController touchController;

		[SerializeField] private Button tutorialButton;

		[SerializeField]
		private SlicingSheet slicingSheet;

		/// <summary>
		/// Always the first record of the sheet.
		/// </summary>
		private SlicingRecord Settings
		{
			get
			{
				return slicingSheet [0];
			}
		}

		#endregion

		#region Score settings


		protected override ScoreSettings ScoreSettings
		{
			get
			{
				// Built lazily because ActionCount is known only after InitializeMinigame sets up
				// the products. InitializeMinigame nulls this field, so each run rebuilds it.
				if (scoreSettings == null) {
					scoreSettings = new ScoreSettings (Settings.ScoreSettings.StarSettings, Settings.ScoreSettings.MaximumScore, ActionCount);
				}
				return scoreSettings;
			}
		}


		private ScoreSettings scoreSettings;

		#endregion

		private int ActionCount
		{
			get
			{
				return productsToProcess.ActionCount;
			}
		}

		#region Initialization

		protected override void InitializeMinigame ()
		{
			// Cleared before the products are set up so that ScoreSettings picks up this run's
			// action count.
			scoreSettings = null;
			slicingArea = Locations.LocationID.SlicingLocationIDs.SlicingArea.Get<SlicingArea> ();
			// The pile location and the desired action count go to productsToProcess, and the
			// position controller then arranges its instances using ADD_DURATION.
			productsToProcess.InitializeUsingActionCount (this, slicingArea.ProductPositionController.PileLocation, Settings.DesiredActionCount);
			slicingArea.ProductPositionController.Initialize (productsToProcess.GetInstancedProductsToProcess (), ADD_DURATION);
			base.InitializeMinigame ();
		}

		#endregion

		#region Game events

		private void OnSwipeDown (PointerEventData data, SwipeDirection direction)
		{
			if (direction != SwipeDirection.Down) {
				return;
			}
			// The flag is cleared here and set again only when the next step or product is ready,
			// so one swipe starts at most one slice.
			if (!userMaySlice) {
				return;
			}
			userMaySlice = false;
			// Stopping the routine first freezes CurrentWidthFraction at its value at the moment
			// of the swipe, and SliceEnumerator later scores that value.
			currentSliceable.StopWidthRange ();
			Transform knifeTransform = currentSliceable.GetKnifeTransform ();
			chefsKnife.transform.position = knifeTransform.position;
			chefsKnife.transform.rotation = knifeTransform.rotation;
			// The knife's animation event runs the callback, so scoring and cutting start when the
			// blade lands, not when the swipe happens.
			chefsKnife.PlaySliceAnimation (StartSliceRoutine);
			// Keeps EndGameEnumerator waiting until the slice finishes.
			knifeIsSlicing = true;
		}

		private void StartSliceRoutine ()
		{
			Routine.Start (SliceEnumerator ());
		}

		private bool knifeIsSlicing;

		private IEnumerator SliceEnumerator ()
		{
			// For example, with sheet values of 0.2 for perfect and 0.5 for great, a fraction of
			// 0.35 scores Great.
			PlayerPerformance performance = GetPerformance (currentSliceable.CurrentWidthFraction);
			AddScoreAndGiveTextualFeedback (performance);

			sliceAudio.Play ();

			yield return currentSliceable.SliceEnumerator ();
			knifeIsSlicing = false;
			if (currentSliceable.IsEntirelySliced ()) {
				// The bowl is filled before the product slides out.
				OnCompleteSliced (currentSlicedProduct.Product, currentSliceable);
				yield return MoveProductOutEnumerator ();
			} else {
				// The next step is ready, because Sliceable has already set the line and restarted
				// the width swing.
				userMaySlice = true;
			}
		}

		private PlayerPerformance GetPerformance (float widthFraction)
		{
			// The thresholds are checked in order with strict comparisons, so a fraction equal to
			// WidthPerfectFraction falls through to Great.
			if (widthFraction < Settings.WidthPerfectFraction) {
				return PlayerPerformance.Perfect;
			}
			if (widthFraction < Settings.WidthGreatFraction) {
				return PlayerPerformance.Great;
			}
			return PlayerPerformance.Good;
		}

		private void AddScoreAndGiveTextualFeedback (PlayerPerformance performance)
		{
			MinigameGUI.ScoreAndFillingStarsGui.Score += ScoreSettings.GetScoreFromPerformance (performance);
			FloaterType floaterType = PlayerPerformanceUtility.GetFloaterType (performance);
			floaterService.Reference.AddFloaterCenter (floaterType);
		}

		private bool movingOutProduct = false;

		private IEnumerator MoveProductOutEnumerator ()
		{
			// The flag prevents a second run when both SliceEnumerator and EndGameEnumerator reach
			// this method. A null currentSliceable means there is nothing to remove.
			if (currentSliceable != null && !movingOutProduct) {
				movingOutProduct = true;
				ingredientSlideOutAudio.Play ();
				yield return currentSliceable.transform.DOLocalMoveX (0.5f, REMOVE_DURATION).WaitForCompletionEnumerator ();
				currentSliceable.StopWidthRange ();
				// Nulling currentSliceable after the despawn ends the wait loop in
				// SpawnProductEnumerator, which lets GameEnumerator fetch the next product.
				SimplePool.Despawn<Sliceable> (currentSliceable);
				currentSliceable = null;
				movingOutProduct = false;
			}
		}

		#endregion

		#region Internal references

		private SlicingArea slicingArea;
		private ChefsKnife chefsKnife;
		private ProductToProcess<SlicedProduct> currentSlicedProduct;
		private Sliceable currentSliceable;
		private bool userMaySlice;

		[SerializeField]
		private AudioItemReference sliceAudio;

		#endregion

		#region Minigame routine

		private readonly Vector3 CUTTINGBOARD_HIDE_POSITION = new Vector3 (0, 0, 0.641f);
		private readonly Vector3 KNIFE_HIDE_POSITION = new Vector3 (-0.0772f, 0.06f, -1.2384f);
	
		/// <summary>
		/// Bowls and the knife exist before the timer starts, and the tutorial listener is removed
		/// before EndGame. If the timer runs out mid-product, the loop ends with that product still
		/// on the board, and EndGameEnumerator moves it out.
		/// </summary>
		protected override IEnumerator GameEnumerator ()
		{
			yield return IntroEnumerator ();
			yield return ShowTextEnumerator ();
			yield return MinigameGUI.ActivateEnumerator (GetMinigameDuration ());

			UiKitConfiguration.DoScaleInTween(tutorialButton.transform);
			tutorialButton.onClick.AddListener(OnTutorialButtonClick);
			
			while (MinigameGUI.HasTimeLeft && productsToProcess.HasProductsToProcess) {
				yield return SpawnProductEnumerator ();
			}
				
			tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
			UiKitConfiguration.DoScaleOutTween(tutorialButton.transform);

			// Products never brought in go back to the pile, and the bowls' fall animations are
			// awaited before the game ends.
			slicingArea.ProductPositionController.MoveRemainingProductsToPile ();
			yield return slicingArea.BowlsController.WaitForAllFallCompletionEnumerator ();

			yield return EndGame ();
		}

		/// <summary>
		/// Unsubscribing before subscribing again means a repeated run never registers OnSwipeDown
		/// twice. Swipes are received from midway through the intro but are ignored until
		/// SpawnProductEnumerator sets userMaySlice.
		/// </summary>
		private IEnumerator IntroEnumerator ()
		{
			// Reset.
			touchController.OnSwipeUpDownEvent -= OnSwipeDown;
			userMaySlice = false;

			// Show cutting board.
			slicingArea.CuttingBoardSpawner.Instantiate ();
			// The board starts at the hidden offset and slides to local Z 0 in 0.5 s.
			slicingArea.CuttingBoardSpawner.Instance.transform.localPosition = CUTTINGBOARD_HIDE_POSITION;
			slicingArea.CuttingBoardSpawner.Instance.transform.DOLocalMoveZ (0, 0.5f).SetEase (Ease.OutCirc);
			AudioController.Play ("game_KNEAD_cuttingboard_appears");
			yield return new WaitForSeconds (0.25f);

			// Show knife.
			chefsKnife = slicingArea.KnifeSpawner.Instantiate<ChefsKnife> ();
			chefsKnife.transform.localPosition = Vector3.zero;
			// From() makes local X -1 the start point, so the knife slides in to X 0.
			chefsKnife.transform.DOLocalMoveX (-1, 0.5f).From ();

			// Wait a little bit.
			touchController.OnSwipeUpDownEvent += OnSwipeDown;
			yield return new WaitForSeconds (0.25f);

			// Setup bowls.
			SetupBowls ();
			yield return slicingArea.BowlsController.MoveBowlsInAtStartEnumerator ();
		}

		[SerializeField]
		private AudioItemReference ingredientSlideInAudio;

		[SerializeField]
		private AudioItemReference ingredientSlideOutAudio;

		private float GetMinigameDuration ()
		{
			// Each product adds ADD_DURATION + REMOVE_DURATION, and each action adds
			// SLICE_DURATION plus one width cycle of 1 / WidthFrequency seconds. For example, 3
			// products with 9 actions at frequency 1 give 3 × 1 + 9 × 2 = 21 s.
			return productsToProcess.Count * (ADD_DURATION + REMOVE_DURATION) + ActionCount * (SLICE_DURATION + 1.0f / Settings.WidthFrequency);
		}

		private void SetupBowls ()
		{
			// One bowl per resulting product; the bowls are laid out once all of them are added.
			for (int i = 0; i < ResultingProducts.Count; i++) {
				slicingArea.BowlsController.AddBowl (ResultingProducts [i].BowlPrefab);
			}
			slicingArea.BowlsController.LayoutBowls ();
		}

		private const float ADD_DURATION = 0.5f;
		private const float REMOVE_DURATION = 0.5f;
		private const float SLICE_DURATION = 1;

		private void OnCompleteSliced (SlicedProduct slicedProduct, Sliceable sliceable)
		{
			// Fills with one more than the step count; for example, 3 steps give 4.
			slicingArea.BowlsController.FillBowl (slicedProduct.BowlPrefab, sliceable.ActionCount + 1);
		}

		protected override IEnumerator EndGameEnumerator ()
		{
			// Lets a slice or slide-out that is in progress finish before teardown.
			while (movingOutProduct || knifeIsSlicing) {
				yield return null;
			}

			// Reset.
			touchController.OnSwipeUpDownEvent -= OnSwipeDown;
			userMaySlice = false;

			// Final.
			yield return floaterService.Reference.ShowFinishedFloaterAndWait ();
			productsToProcess.Clear ();
			chefsKnife.StopAnimations ();
			// The knife is removed when the 0.3 s tween ends. chefsKnife is nulled right after
			// this line, and the closure does not use that field.
			chefsKnife.transform.DOLocalMove (KNIFE_HIDE_POSITION, 0.3f).OnComplete (() => { slicingArea.KnifeSpawner.Remove (); });
			slicingArea.CuttingBoardSpawner.Instance.transform.DOLocalMove (CUTTINGBOARD_HIDE_POSITION, 0.5f).SetEase (Ease.InCirc).OnComplete (() => { slicingArea.CuttingBoardSpawner.Remove (); });
			chefsKnife = null;
			// Waits 0.4 s.
			yield return new WaitForSeconds (REMOVE_DURATION * 0.8f);
			// Removes a product left on the board when time ran out; does nothing if no product is
			// there.
			yield return MoveProductOutEnumerator ();
			yield return slicingArea.BowlsController.FocusAndRemoveBowlsEnumerator ();
			slicingArea.BowlsController.Clear ();
			slicingArea.ProductPositionController.Reset ();
		}

		private IEnumerator SpawnProductEnumerator ()
		{
			currentSlicedProduct = productsToProcess.ObtainProductToProcess ();
			// A null override clears any earlier one, so the generic particles are used.
			chefsKnife.SetParticlesOverride (currentSlicedProduct.Product.SlicedEffectOverride);

			currentSliceable = currentSlicedProduct.SpawnedProduct.GetComponent<Sliceable> ();
			currentSliceable.SetupFirstSlice ();
			// SetParent keeps the world position, so the tween below slides the product from the
			// pile to the ingredient spot.
			currentSliceable.transform.SetParent (slicingArea.IngredientPosition);
			currentSliceable.transform.DOLocalRotateQuaternion (Quaternion.Euler (0, 180, 0), ADD_DURATION);
			slicingArea.ProductPositionController.MoveNext ();
			ingredientSlideInAudio.Play ();
			yield return currentSliceable.transform.DOLocalMove (Vector3.zero, ADD_DURATION).WaitForCompletionEnumerator ();
			// Slicing is allowed only after the product has arrived.
			userMaySlice = true;
			currentSliceable.StartWidthRange (Settings.WidthFrequency);
			// Ends when MoveProductOutEnumerator nulls currentSliceable or when the timer runs
			// out.
			while (currentSliceable != null && MinigameGUI.HasTimeLeft) {
				yield return null;
			}
		}

		#endregion
	}
}
