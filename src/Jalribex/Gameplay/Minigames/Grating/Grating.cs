using System.Collections;
using DG.Tweening;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Touch;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.Grating
{
	/// <summary>
	/// Grating minigame: products come to the grater one at a time and the player swipes up and down over it; each
	/// swipe grates one of the product's actions off, the product wears down and the grated pile grows in its colour.
	/// Scored by the time the actions take.
	/// </summary>
	public class Grating : TimeBasedMinigameController<GratedProduct>
	{
		[Header("UI")]
		[SerializeField]
		private TouchController touchController;

		[SerializeField]
		private Button tutorialButton;

		[Header("Gameplay")]
		[SerializeField]
		private GratingSheet gratingSheet;

		[SerializeField]
		private AudioItemReference grateAudio;

		[SerializeField]
		private int particlesPerSwipe = 10;

		private ProductsToProcess<GratedProduct> productsToProcess = new ProductsToProcess<GratedProduct>();
		private ProductToProcess<GratedProduct> currentProduct;
		private GratingArea gratingArea;
		private TimeBasedScoreSettings timeBasedScoreSettings;
		private bool userMayGrate;
		private int swipesDoneCount;
		private int actionsDoneCount;

		private const float ADD_DURATION = 0.5f;
		private const float REMOVE_DURATION = 0.5f;

		public override MinigameID MinigameID { get { return MinigameID.Grating; } }

		public override bool CanProduceMultiple { get { return true; } }

		/// <summary>
		/// Only the first sheet row is read.
		/// </summary>
		private GratingRecord Settings { get { return gratingSheet[0]; } }

		public override float MaximumScore { get { return Settings.TimeBasedScoreSettings.MaximumScore; } }

		protected override TimeBasedScoreSettings TimeBasedScoreSettings { get { return timeBasedScoreSettings; } }

		/// <summary>
		/// The products are set up first: the durations count the swipes they take, plus the time to bring each product
		/// in and out.
		/// </summary>
		protected override void InitializeMinigame()
		{
			gratingArea = LocationID.GratingLocationIDs.GratingArea.Get<GratingArea>();
			productsToProcess.InitializeUsingActionCount(this, gratingArea.ProductPositionController.PileLocation, Settings.TimeBasedScoreSettings.DesiredActionCount);
			gratingArea.ProductPositionController.Initialize(productsToProcess.GetInstancedProductsToProcess(), ADD_DURATION);
			timeBasedScoreSettings = Settings.TimeBasedScoreSettings.CreateWithDuration(productsToProcess.Count * (ADD_DURATION + REMOVE_DURATION), productsToProcess.ActionCount);
			actionsDoneCount = 0;
			userMayGrate = false;
			base.InitializeMinigame();
		}

		protected override IEnumerator GameEnumerator()
		{
			touchController.OnSwipeUpDownEvent -= OnSwipeUpDown;
			gratingArea.SetPile(ResultingProduct.PileColor, 0f);
			yield return ShowTextEnumerator();
			yield return MinigameGUI.ActivateEnumerator();

			tutorialButton.transform.DoScaleInTween(0);
			tutorialButton.onClick.AddListener(OnTutorialButtonClick);
			touchController.OnSwipeUpDownEvent += OnSwipeUpDown;

			while (MinigameGUI.HasTimeLeft && productsToProcess.HasProductsToProcess)
			{
				yield return GrateProductEnumerator();
			}

			touchController.OnSwipeUpDownEvent -= OnSwipeUpDown;
			tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
			tutorialButton.transform.DoScaleOutTween(0);

			yield return EndGame();
		}

		/// <summary>
		/// Brings the next product to the grater and waits until its swipes are done or the time is up, then takes
		/// what is left of it away.
		/// </summary>
		private IEnumerator GrateProductEnumerator()
		{
			currentProduct = productsToProcess.ObtainProductToProcess();
			Transform productTransform = currentProduct.SpawnedProduct.transform;
			productTransform.SetParent(gratingArea.IngredientPosition);
			gratingArea.ProductPositionController.MoveNext();
			yield return productTransform.DOLocalMove(Vector3.zero, ADD_DURATION).WaitForCompletionEnumerator();

			swipesDoneCount = 0;
			userMayGrate = true;
			while (MinigameGUI.HasTimeLeft && swipesDoneCount < currentProduct.ActionCount)
			{
				yield return null;
			}
			userMayGrate = false;

			yield return RemoveProductEnumerator();
		}

		/// <summary>
		/// A swipe either way over the grater is one stroke: the product wears down by its share and the pile grows by
		/// the share of all the round's actions.
		/// </summary>
		private void OnSwipeUpDown(PointerEventData data, SwipeDirection direction)
		{
			if (!userMayGrate || swipesDoneCount >= currentProduct.ActionCount)
			{
				return;
			}
			swipesDoneCount++;
			actionsDoneCount++;
			productsToProcess.ReportActionPerformed();
			grateAudio.Play();

			GratedProduct product = currentProduct.Product;
			gratingArea.EmitParticles(product.ParticleColor, particlesPerSwipe);
			gratingArea.SetPile(product.PileColor, Mathf.Min(1f, (float)actionsDoneCount / productsToProcess.ActionCount));
			float left = 1f - (float)swipesDoneCount / currentProduct.ActionCount;
			currentProduct.SpawnedProduct.transform.DOScale(Vector3.one * left, 0.1f);
		}

		private IEnumerator RemoveProductEnumerator()
		{
			if (currentProduct == null)
			{
				yield break;
			}
			GameObject spawned = currentProduct.SpawnedProduct;
			currentProduct = null;
			yield return spawned.transform.DOLocalMoveX(0.5f, REMOVE_DURATION).WaitForCompletionEnumerator();
			// Pooled visuals come back whole.
			spawned.transform.localScale = Vector3.one;
			SimplePool.Despawn(spawned);
		}

		protected override IEnumerator EndGameEnumerator()
		{
			yield return base.EndGameEnumerator();
			userMayGrate = false;
			yield return floaterService.Reference.ShowFinishedFloaterAndWait();
			gratingArea.ProductPositionController.MoveRemainingProductsToPile();
			yield return RemoveProductEnumerator();
			productsToProcess.Clear();
			gratingArea.ProductPositionController.Reset();
			yield return new WaitForSeconds(0.5f);
			gratingArea.SetPile(Color.white, 0f);
		}
	}
}
