using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Touch;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.Combining
{
	/// <summary>
	/// Combining minigame: the step's inputs are put together at the compose position, one a tap (a pizza base, then
	/// its toppings); the product's composition plays once all are in, and the combined product moves out. Scored by
	/// the time the taps take.
	/// </summary>
	public class Combining : TimeBasedMinigameController<CombinedProduct>
	{
		[Header("UI")]
		[SerializeField]
		private TouchController touchController;

		[SerializeField]
		private Button tutorialButton;

		[Header("Gameplay")]
		/// <summary>
		/// No sheet has a combining worksheet: the window holds its settings, one action an input.
		/// </summary>
		[SerializeField]
		private TimeBasedScoreSettings scoreSettings;

		[SerializeField]
		private AudioItemReference addAudio;

		private readonly List<InputProduct> inputs = new List<InputProduct>();
		private readonly List<GameObject> added = new List<GameObject>();
		private ProductCompositionController composition;
		private TimeBasedScoreSettings timeBasedScoreSettings;
		private bool userMayAdd;

		private const float ADD_DURATION = 0.5f;
		private const float MOVE_OUT_DURATION = 0.5f;
		private const float DROP_HEIGHT = 0.3f;

		public override MinigameID MinigameID { get { return MinigameID.Combining; } }

		public override float MaximumScore { get { return scoreSettings.MaximumScore; } }

		protected override TimeBasedScoreSettings TimeBasedScoreSettings { get { return timeBasedScoreSettings; } }

		private Transform ComposePosition { get { return LocationID.CombiningLocationIDs.ComposePosition.Transform; } }

		/// <summary>
		/// The durations count one tap an input, plus the time each takes to drop in and the product to move out.
		/// </summary>
		protected override void InitializeMinigame()
		{
			inputs.Clear();
			foreach (InputProduct input in RecipeStep.Inputs)
			{
				if (input != null)
				{
					inputs.Add(input);
				}
			}
			timeBasedScoreSettings = scoreSettings.CreateWithDuration(inputs.Count * ADD_DURATION + MOVE_OUT_DURATION, inputs.Count);
			userMayAdd = false;
			base.InitializeMinigame();
		}

		protected override IEnumerator GameEnumerator()
		{
			touchController.OnTouchDownEvent -= OnTouchDown;
			GameObject animationPrefab = ResultingProduct.AnimationPrefab;
			composition = animationPrefab != null ? SimplePool.Spawn(animationPrefab, ComposePosition).GetComponent<ProductCompositionController>() : null;
			yield return ShowTextEnumerator();
			yield return MinigameGUI.ActivateEnumerator();

			tutorialButton.transform.DoScaleInTween(0);
			tutorialButton.onClick.AddListener(OnTutorialButtonClick);
			touchController.OnTouchDownEvent += OnTouchDown;
			userMayAdd = true;

			while (MinigameGUI.HasTimeLeft && added.Count < inputs.Count)
			{
				yield return null;
			}

			userMayAdd = false;
			touchController.OnTouchDownEvent -= OnTouchDown;
			tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
			tutorialButton.transform.DoScaleOutTween(0);

			if (added.Count == inputs.Count)
			{
				yield return new WaitForSeconds(ADD_DURATION);
				if (composition != null)
				{
					yield return composition.PlayFastEnumerator();
				}
				yield return MoveOutEnumerator();
			}

			yield return EndGame();
		}

		/// <summary>
		/// A tap puts the next input in: its visual drops onto the compose position.
		/// </summary>
		private void OnTouchDown(PointerEventData data)
		{
			if (!userMayAdd || added.Count >= inputs.Count)
			{
				return;
			}
			GameObject visual = inputs[added.Count].SpawnAt(ComposePosition);
			added.Add(visual);
			addAudio.Play();
			if (visual == null)
			{
				return;
			}
			if (composition != null)
			{
				composition.AddGameObjectToContents(visual);
			}
			visual.transform.localPosition = Vector3.up * DROP_HEIGHT;
			visual.transform.DOLocalMove(Vector3.up * 0.01f * added.Count, ADD_DURATION);
		}

		/// <summary>
		/// The combined product, all its inputs together, goes to the move out position.
		/// </summary>
		private IEnumerator MoveOutEnumerator()
		{
			Transform moveOut = LocationID.CombiningLocationIDs.MoveOutPosition.Transform;
			Tween last = null;
			foreach (GameObject visual in added)
			{
				if (visual != null)
				{
					last = visual.transform.DOMove(moveOut.position, MOVE_OUT_DURATION);
				}
			}
			if (composition != null)
			{
				last = composition.transform.DOMove(moveOut.position, MOVE_OUT_DURATION);
			}
			if (last != null)
			{
				yield return last.WaitForCompletionEnumerator();
			}
		}

		protected override IEnumerator EndGameEnumerator()
		{
			yield return base.EndGameEnumerator();
			userMayAdd = false;
			yield return floaterService.Reference.ShowFinishedFloaterAndWait();
			foreach (GameObject visual in added)
			{
				if (visual != null)
				{
					SimplePool.Despawn(visual);
				}
			}
			added.Clear();
			if (composition != null)
			{
				SimplePool.Despawn(composition.gameObject);
				composition = null;
			}
		}
	}
}
