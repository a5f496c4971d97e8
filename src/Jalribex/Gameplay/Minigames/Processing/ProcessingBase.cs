/*
 * Runs a passive processing minigame in two visits. On the first, it spawns the product's
 * composition animation, waits for the equipment to be turned on, starts a paused persistent
 * timer, starts the device and passes the timer's resume to the passive timer, then suspends the
 * game. On a later visit, with the recipe step in progress, it plays the mixing sound and waits
 * for the timer, then completes, waits for the equipment to be turned off and ends.
 * compositionController is spawned in OnPrepareGame and despawned in EndGameEnumerator.
 */
using System.Collections;
using System.Collections.Generic;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Processing
{
	public abstract class ProcessingBase<MinigameProductType> : PassiveMinigameController<MinigameProductType>
		where MinigameProductType	: CompositedProduct
	{
		private ProcessingCompositionControllerBase	compositionController;

		/// <summary>
		/// Used to bring back a step already in progress: respawns the composition, shows the
		/// equipment, restores its state and restarts the device on the step's existing timer.
		/// </summary>
		protected override IEnumerator RestoreRecipeStepInProgressEnumerator()
		{
			OnPrepareGame();
			compositionController.Equipment.Show();
			yield return compositionController.RestoreEnumerator();
			yield return compositionController.Equipment.StartDevice(RecipeStep.ProgressTimer, true);
		}

		protected override IEnumerator GameEnumerator()
		{
			HideBackButton();

			// The first visit ends here with a suspend; the game does not wait for the timer on
			// this pass.
			if (RecipeStep.State != Products.Recipes.RecipeStepState.InProgress)
			{
				OnPrepareGame();
				yield return compositionController.PlayFastEnumerator();
				yield return compositionController.Equipment.EquipmentSlot.WaitForTurnOn();
				// Started paused and resumed through StartPassiveTimer, so it does not run until
				// the passive timer is in place.
				PersistentTimer timer = RecipeStep.StartProgressTimer(InitialTimerState.Paused);
				yield return compositionController.Equipment.StartDevice(timer, false);
				StartPassiveTimer(timer.Resume);
				yield return new WaitForSeconds(1f);
				SuspendGameFromMinigame();
				yield break;
			}

			// Relies on compositionController spawned by an earlier OnPrepareGame call, from the
			// first visit or from the restore.
			compositionController.Equipment.StartMixingSound();

			ShowBackButton();
			ShowPassiveTimerIfInProgress();
			while (!RecipeStep.IsTimerComplete)
			{
				yield return null;
			}

			Completed();
			yield return new WaitForSeconds(1f);
			yield return compositionController.Equipment.EquipmentSlot.WaitForTurnOff();
			EndPassiveGame();
		}

		private void OnPrepareGame()
		{
			compositionController = SimplePool.Spawn(ResultingProduct.AnimationPrefab).GetComponent<ProcessingCompositionControllerBase>();
		}

		/// <summary>
		/// Any step may start when there is no current step or it is not in progress; while one is
		/// in progress, only that same step may start.
		/// </summary>
		public override bool CanStartMinigame(Products.Recipes.RecipeStep recipeStep, List<string> messages)
		{
			if (RecipeStep == null || RecipeStep.State != Products.Recipes.RecipeStepState.InProgress)
			{
				return true;
			}
			return (RecipeStep == recipeStep);
		}

		protected override IEnumerator	EndGameEnumerator()
		{
			passiveTimer.Hide();
			yield return compositionController.Equipment.StopDevice();
			yield return new WaitForSeconds(1f);
			SimplePool.Despawn(compositionController);
		}

		protected override IEnumerator	SuspendEnumerator()
		{
			yield return base.SuspendEnumerator();
			compositionController.Equipment.SuspendMixing();
		}
	}
}
