/*
 * Runs the passive refrigerating step of a recipe over two visits. On a Ready step it spawns the
 * input and output objects and hands both to the fridge with a paused progress timer. It then
 * resumes that timer through StartPassiveTimer and suspends. On a later visit it waits for the
 * timer, takes the dish out of the fridge and ends the passive game. The resultingObjects map
 * carries each step's output object from the placing or restoring coroutine to the one that
 * removes it, and the Fridge property looks the fridge up once and caches it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DG.Tweening;
using Pelsara.Localizations;
using static Pelsara.Jalribex.Gameplay.Kitchen.EquipmentID;
using Pelsara.Jalribex.Gameplay.Kitchen.Fridge;
using static Pelsara.Jalribex.Gameplay.Locations.LocationID;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Timers;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Refrigerating
{
	public class Refrigerating : PassiveMinigameController<RefrigeratedProduct>
	{
		private Fridge fridge;

		/// <summary>
		/// Keyed by recipe step. Add throws on a duplicate key, so a step's entry must be removed
		/// before that step is placed or restored again.
		/// </summary>
		private Dictionary<RecipeStep, GameObject> resultingObjects = new Dictionary<RecipeStep, GameObject>();

		#region Unity Messages

		[SuppressMessage("ReSharper", "UnusedMember.Local")]
		private Fridge Fridge
		{
			get
			{
				// Unity's null check also treats a destroyed fridge as null, which triggers a
				// fresh lookup.
				if (this.fridge == null)
				{
					this.fridge = Refrigerator.Get<Fridge>();
				}

				return this.fridge;
			}
		}
		
		[SuppressMessage("ReSharper", "UnusedMember.Local")]
		private Transform FridgeProductSpawn
		{
			get
			{
				return RefrigeratingLocationIDs.FridgeProductSpawn.Transform;
			}
		}

		#endregion

		#region Minigame Implementation (Initialize, Game, EndGame...)

		public override MinigameID MinigameID
		{
			get { return MinigameID.Refrigerating; }
		}

		protected override IEnumerator RestoreRecipeStepInProgressEnumerator()
		{
			GameObject inputObject = this.ResultingProduct.SpawnInputAt(this.FridgeProductSpawn);
			// The output object is spawned under the input object's parent rather than at the
			// spawn point itself.
			GameObject outputObject = this.ResultingProduct.SpawnAt(inputObject.transform.parent);
			this.resultingObjects.Add(this.RecipeStep, outputObject);

			// Reuses the step's existing progress timer instead of starting a new one, so
			// refrigeration time already spent is kept after a restore.
			Fridge.RestoreDish(inputObject, outputObject, this.RecipeStep.ProgressTimer);
			yield break;
		}

		protected override IEnumerator GameEnumerator()
		{
			HideBackButton();
			Fridge.Open();
			yield return new WaitForSeconds(0.5f);

			// A Ready step has not been placed yet. Any other state means the dish is already in
			// the fridge and the player has come back to wait for it.
			bool putProductInFridge = this.RecipeStep.State == RecipeStepState.Ready;
			if (putProductInFridge)
			{
				yield return PutProductInFridgeEnumerator();
				yield return new WaitForSeconds(1f);
				SuspendGameFromMinigame();
				yield break;
			}

			ShowBackButton();
			yield return RefridgeratingEnumerator();
		}

		private IEnumerator PutProductInFridgeEnumerator()
		{
			GameObject inputObject = ResultingProduct.SpawnInputAt(FridgeProductSpawn);
			GameObject outputObject = ResultingProduct.Spawn();
			resultingObjects.Add(RecipeStep, outputObject);

			// Started paused so the fridge animation and the one-second wait after it do not count
			// toward refrigeration time.
			PersistentTimer timer = RecipeStep.StartProgressTimer(InitialTimerState.Paused);

			yield return Fridge.AddDish(inputObject, outputObject, timer).WaitForCompletionEnumerator();
			yield return new WaitForSeconds(1f);
			StartPassiveTimer(timer.Resume);
		}

		private IEnumerator RefridgeratingEnumerator()
		{
			ShowPassiveTimerIfInProgress();
			while (RecipeStep.IsTimerComplete == false)
			{
				yield return null;
			}

			Completed();
			yield return new WaitForSeconds(1f);
			// Needs the entry added by PutProductInFridgeEnumerator or
			// RestoreRecipeStepInProgressEnumerator; the indexer throws if neither ran for this
			// step.
			yield return Fridge.RemoveDish(resultingObjects[RecipeStep], FridgeProductSpawn).WaitForCompletionEnumerator();
			yield return new WaitForSeconds(1f);
			resultingObjects[RecipeStep].SetActive(false);
			resultingObjects.Remove(RecipeStep);
			EndPassiveGame();
		}

		protected override IEnumerator EndGameEnumerator()
		{
			Fridge.Close();
			yield return new WaitForSeconds(0.5f);
		}

		public override bool CanStartMinigame(RecipeStep recipeStep, List<string> messages)
		{
			if (recipeStep.State == RecipeStepState.InProgress)
			{
				return true;
			}

			// A new step only starts when the fridge has a free tray, while an InProgress step
			// already holds one.
			return Fridge.IsTrayAvailable;
		}

		protected override IEnumerator SuspendEnumerator()
		{
			// Suspending closes the fridge the same way ending does.
			yield return EndGameEnumerator();
		}

		#endregion

		#region Minigame Abstract Methods

		protected override LocalizationKey RefillStarsContextLocalizationKey
		{
			get { return LocalizationKeys.RefillStatementRefrigerating; }
		}

		#endregion
	}
}
