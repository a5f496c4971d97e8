using System.Collections;
using System.Collections.Generic;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Ingredients;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting
{
	/// <summary>
	/// Ingredient sorting minigame, the first step of every recipe: the recipe's ingredients stand on the shelf spots
	/// among others, the bar shows the ones to pick and the player taps them. Scored by the time the picks take; after
	/// HelpTime seconds without a find, the spot of an ingredient the bar asks for is pointed out.
	/// </summary>
	public class IngredientSorting : TimeBasedMinigameController<IngredientSortedProduct>
	{
		[Header("UI")]
		[SerializeField]
		private MultipleTargetIngredientGUI targetIngredientsGUI;

		[SerializeField]
		private Button tutorialButton;

		[Header("Gameplay")]
		[SerializeField]
		private SortingSheet sortingSheet;

		[SerializeField]
		private AudioItemReference foundAudio;

		[SerializeField]
		private AudioItemReference wrongAudio;

		/// <summary>
		/// The bar's slots: it shows the last ones of the targets, then moves the others in from the front.
		/// </summary>
		private const int TARGET_SLOT_COUNT = 7;

		private IngredientSpotsController spotsController;
		private TimeBasedScoreSettings timeBasedScoreSettings;
		private readonly List<Product> targets = new List<Product>();
		private readonly List<Product> shownTargets = new List<Product>();
		private readonly List<Product> waitingTargets = new List<Product>();
		private int foundCount;
		private float lastHelpTime;
		private bool userMayPick;

		public override MinigameID MinigameID { get { return MinigameID.IngredientSorting; } }

		/// <summary>
		/// Only the first sheet row is read.
		/// </summary>
		private SortingRecord Settings { get { return sortingSheet[0]; } }

		public override float MaximumScore { get { return Settings.TimeBasedScoreSettings.MaximumScore; } }

		protected override TimeBasedScoreSettings TimeBasedScoreSettings { get { return timeBasedScoreSettings; } }

		protected override void InitializeMinigame()
		{
			spotsController = LocationID.IngredientSortingLocationIDs.SpotsController.Get<IngredientSpotsController>();
			CreateTargets();
			timeBasedScoreSettings = Settings.TimeBasedScoreSettings.CreateWithDuration(0f, targets.Count);
			foundCount = 0;
			userMayPick = false;
			base.InitializeMinigame();
		}

		/// <summary>
		/// Every ingredient of the step is asked for at least once, then more in turn until the desired count; e.g. 4
		/// ingredients and 10 desired picks ask for the first two three times, the others twice.
		/// </summary>
		private void CreateTargets()
		{
			targets.Clear();
			IList<InputProduct> ingredients = RecipeStep.Outputs;
			for (int i = 0; i < ingredients.Count || targets.Count < Settings.TimeBasedScoreSettings.DesiredActionCount; i++)
			{
				targets.Add(ingredients[i % ingredients.Count]);
			}
		}

		/// <summary>
		/// The step's ingredients and, in the spots left, the recipe's random others of the pantry, in a random order.
		/// </summary>
		private List<Product> GetShelfProducts()
		{
			var products = new List<Product>();
			foreach (InputProduct ingredient in RecipeStep.Outputs)
			{
				if (!products.Contains(ingredient))
				{
					products.Add(ingredient);
				}
			}
			foreach (Ingredient ingredient in RecipeController.Recipe.RandomIngredientsForSorting)
			{
				if (products.Count >= spotsController.SpotCount)
				{
					break;
				}
				if (!products.Contains(ingredient))
				{
					products.Add(ingredient);
				}
			}
			for (int i = products.Count - 1; i > 0; i--)
			{
				int j = Random.Range(0, i + 1);
				Product swapped = products[i];
				products[i] = products[j];
				products[j] = swapped;
			}
			return products;
		}

		protected override IEnumerator GameEnumerator()
		{
			spotsController.Fill(GetShelfProducts(), OnSpotTapped);
			yield return ShowTextEnumerator();

			targetIngredientsGUI.Show();
			SetShownTargets();
			yield return targetIngredientsGUI.NewTargets(targets.ToArray());
			yield return MinigameGUI.ActivateEnumerator();

			tutorialButton.transform.DoScaleInTween(0);
			tutorialButton.onClick.AddListener(OnTutorialButtonClick);
			userMayPick = true;
			lastHelpTime = Time.time;

			while (MinigameGUI.HasTimeLeft && foundCount < targets.Count)
			{
				if (Settings.HelpTime > 0f && Time.time - lastHelpTime >= Settings.HelpTime)
				{
					ShowHelp();
				}
				yield return null;
			}

			userMayPick = false;
			tutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
			tutorialButton.transform.DoScaleOutTween(0);

			yield return EndGame();
		}

		/// <summary>
		/// What the bar shows: the last targets, one a slot; the rest wait, front first.
		/// </summary>
		private void SetShownTargets()
		{
			shownTargets.Clear();
			waitingTargets.Clear();
			int shownCount = Mathf.Min(TARGET_SLOT_COUNT, targets.Count);
			for (int i = 0; i < shownCount; i++)
			{
				shownTargets.Add(targets[targets.Count - 1 - i]);
			}
			waitingTargets.AddRange(targets.GetRange(0, targets.Count - shownCount));
		}

		private void OnSpotTapped(IngredientSpot spot)
		{
			if (!userMayPick)
			{
				return;
			}

			if (targetIngredientsGUI.IngredientFound(spot.Product))
			{
				foundCount++;
				// The found slot takes the next waiting target (a slot still swapping is found by the product it had).
				int slot = shownTargets.IndexOf(spot.Product);
				if (waitingTargets.Count > 0)
				{
					if (slot >= 0)
					{
						shownTargets[slot] = waitingTargets[0];
					}
					waitingTargets.RemoveAt(0);
				}
				else if (slot >= 0)
				{
					shownTargets.RemoveAt(slot);
				}
				foundAudio.Play();
				spot.Punch();
				lastHelpTime = Time.time;
			}
			else
			{
				wrongAudio.Play();
				spot.Refuse();
			}
		}

		/// <summary>
		/// Points at the spot of the first ingredient the bar asks for.
		/// </summary>
		private void ShowHelp()
		{
			lastHelpTime = Time.time;
			IngredientSpot spot = shownTargets.Count > 0 ? spotsController.GetSpot(shownTargets[0]) : null;
			if (spot != null)
			{
				spot.Punch();
			}
		}

		protected override IEnumerator EndGameEnumerator()
		{
			yield return base.EndGameEnumerator();
			userMayPick = false;
			yield return floaterService.Reference.ShowFinishedFloaterAndWait();
			targetIngredientsGUI.Hide();
			yield return new WaitForSeconds(0.5f);
			spotsController.Clear();
		}
	}
}
