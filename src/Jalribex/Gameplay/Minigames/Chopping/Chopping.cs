using System.Collections;
using DG.Tweening;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Touch;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.Chopping
{
	/// <summary>
	/// Chopping minigame: products come to the board one at a time and the player taps to chop; each tap chops one of
	/// the product's actions off, and a product chopped through falls in pieces into its bowl. Scored by the time the
	/// chops take.
	/// </summary>
	public class Chopping : TimeBasedMinigameController<ChoppedProduct>
	{
		[Header("UI")]
		[SerializeField]
		private TouchController touchController;

		[SerializeField]
		private Button tutorialButton;

		[Header("Gameplay")]
		[SerializeField]
		private ChoppingSheet choppingSheet;

		[SerializeField]
		private AudioItemReference chopAudio;

		private ProductsToProcess<ChoppedProduct> productsToProcess = new ProductsToProcess<ChoppedProduct>();
		private ProductToProcess<ChoppedProduct> currentProduct;
		private ChoppingArea choppingArea;
		private TimeBasedScoreSettings timeBasedScoreSettings;
		private bool userMayChop;
		private int chopsDoneCount;

		private const float ADD_DURATION = 0.5f;
		private const float REMOVE_DURATION = 0.5f;

		public override MinigameID MinigameID { get { return MinigameID.Chopping; } }

		/// <summary>
		/// The chopping steps of a recipe become one step (the "ChoppingCombine" descriptions).
		/// </summary>
		public override bool CanProduceMultiple { get { return true; } }

		/// <summary>
		/// Only the first sheet row is read.
		/// </summary>
		private ChoppingRecord Settings { get { return choppingSheet[0]; } }

		public override float MaximumScore { get { return Settings.TimeBasedScoreSettings.MaximumScore; } }

		protected override TimeBasedScoreSettings TimeBasedScoreSettings { get { return timeBasedScoreSettings; } }

		/// <summary>
		/// The durations count the chops the products take, plus the time to bring each product in and out.
		/// </summary>
		protected override void InitializeMinigame()
		{
			choppingArea = LocationID.ChoppingLocationIDs.ChoppingArea.Get<ChoppingArea>();
			productsToProcess.InitializeUsingActionCount(this, choppingArea.ProductPositionController.PileLocation, Settings.TimeBasedScoreSettings.DesiredActionCount);
			choppingArea.ProductPositionController.Initialize(productsToProcess.GetInstancedProductsToProcess(), ADD_DURATION);
			timeBasedScoreSettings = Settings.TimeBasedScoreSettings.CreateWithDuration(productsToProcess.Count * (ADD_DURATION + REMOVE_DURATION), productsToProcess.ActionCount);
			userMayChop = false;
			base.InitializeMinigame();
		}

		protected override IEnumerator GameEnumerator()
		{
			touchController.OnTouchDownEvent -= OnTouchDown;
			// A bowl for each product chopped, moved in beside the board.
			for (int i = 0; i < ResultingProducts.Count; i++)
			{
				choppingArea.BowlsController.AddBowl(ResultingProducts[i].BowlPrefab);
			}
			choppingArea.BowlsController.LayoutBowls();
			yield return choppingArea.BowlsController.MoveBowlsInAtStartEnumerator();
			yield return ShowTextEnumerator();
			yield return MinigameGUI.ActivateEnumerator();

			tutorialButton.transform.DoScaleInTween(0);
			tutorialButton.onClick.AddListener(OnTutorialButtonClick);
			touchController.OnTouchDownEvent += OnTouchDown;

			while (MinigameGUI.HasTimeLeft && productsToProcess.HasProductsToProcess)
			{
				yield return ChopProductEnumerator();
			}

			touchController.OnTouchDownEvent -= OnTouchDown;
			tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
			tutorialButton.transform.DoScaleOutTween(0);
			yield return choppingArea.BowlsController.WaitForAllFallCompletionEnumerator();

			yield return EndGame();
		}

		/// <summary>
		/// Brings the next product to the board and waits until its chops are done or the time is up; a product chopped
		/// through fills its bowl, what is left of one that is not is taken away.
		/// </summary>
		private IEnumerator ChopProductEnumerator()
		{
			currentProduct = productsToProcess.ObtainProductToProcess();
			Transform productTransform = currentProduct.SpawnedProduct.transform;
			productTransform.SetParent(choppingArea.IngredientPosition);
			choppingArea.ProductPositionController.MoveNext();
			yield return productTransform.DOLocalMove(Vector3.zero, ADD_DURATION).WaitForCompletionEnumerator();

			chopsDoneCount = 0;
			userMayChop = true;
			while (MinigameGUI.HasTimeLeft && chopsDoneCount < currentProduct.ActionCount)
			{
				yield return null;
			}
			userMayChop = false;

			if (chopsDoneCount >= currentProduct.ActionCount)
			{
				// A product chopped N times ends in N + 1 pieces.
				choppingArea.BowlsController.FillBowl(currentProduct.Product.BowlPrefab, currentProduct.ActionCount + 1);
			}
			yield return RemoveProductEnumerator();
		}

		/// <summary>
		/// A tap anywhere on the board is one chop of the knife: the product wears down by its share.
		/// </summary>
		private void OnTouchDown(PointerEventData data)
		{
			if (!userMayChop || chopsDoneCount >= currentProduct.ActionCount)
			{
				return;
			}
			chopsDoneCount++;
			productsToProcess.ReportActionPerformed();
			chopAudio.Play();
			float left = 1f - (float)chopsDoneCount / currentProduct.ActionCount;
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
			userMayChop = false;
			yield return floaterService.Reference.ShowFinishedFloaterAndWait();
			choppingArea.ProductPositionController.MoveRemainingProductsToPile();
			yield return RemoveProductEnumerator();
			productsToProcess.Clear();
			yield return choppingArea.BowlsController.FocusAndRemoveBowlsEnumerator();
			choppingArea.BowlsController.Clear();
			choppingArea.ProductPositionController.Reset();
		}
	}
}
