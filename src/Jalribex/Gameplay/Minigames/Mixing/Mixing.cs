/*
 * Runs mixing as a passive minigame. On a fresh step it spawns the composition from the product's
 * prefab and plays it. It waits for the mixer to be switched on, starts a paused timer, starts the
 * mixer, hands the timer to the passive timer, and suspends a second later. On a step already in
 * progress it waits for the timer, completes, waits for switch-off and ends. Ending stops the
 * mixer and despawns the composition.
 */
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Localizations;
using Pelsara.Jalribex.Timers;
using Pelsara.Pooling;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Products.Minigames;

namespace Pelsara.Jalribex.Gameplay.Minigames.Mixing
{
	public class Mixing : PassiveMinigameController<MixedProduct>
	{
		private MixingCompositionController compositionController;
		
		public override MinigameID MinigameID => MinigameID.Mixing;

		protected override IEnumerator RestoreRecipeStepInProgressEnumerator()
		{
			// Restoring rebuilds the composition from the pool, restores its state and restarts
			// the mixer with the step's existing timer, flagged as restoring.
			OnPrepareGame();
			
			compositionController.Mixer.Show();
			
			yield return compositionController.RestoreEnumerator();

			yield return compositionController.Mixer.StartDevice(RecipeStep.ProgressTimer, isRestoring: true);
		}

		protected override IEnumerator GameEnumerator()
		{
			HideBackButton();
			
			if (RecipeStep.State != Sara.Gameplay.Products.Recipes.RecipeStepState.InProgress)
			{
				OnPrepareGame();

				yield return compositionController.PlayFastEnumerator();
				
				yield return compositionController.Mixer.EquipmentSlot.WaitForTurnOn();
				
				// The timer starts paused; its Resume is handed to StartPassiveTimer only after
				// the mixer start has run.
				var timer = RecipeStep.StartProgressTimer(Timers.InitialTimerState.Paused);
				
				yield return compositionController.Mixer.StartDevice(timer, isRestoring: false);
				
				StartPassiveTimer(timer.Resume);
				
				yield return new WaitForSeconds(1);
				
				SuspendGameFromMinigame();
			}
			else
			{
				// Start sound
				compositionController.Mixer.StartMixingSound();
					
				ShowBackButton();
				ShowPassiveTimerIfInProgress();

				// Polls once per frame until the step's timer reports completion.
				while (!RecipeStep.IsTimerComplete)
				{
					yield return null;
				}

				Completed();
				
				yield return compositionController.Mixer.EquipmentSlot.WaitForTurnOff();
				
				EndPassiveGame();
			}
		}

		private void OnPrepareGame()
		{
			compositionController = SimplePool.Spawn(this.ResultingProduct.AnimationPrefab).GetComponent<MixingCompositionController>();
		}

		/// <summary>
		/// Example: with step A in progress, asking for A returns true and asking for step B
		/// returns false; with no step or a step not in progress, any request returns true.
		/// </summary>
		public override bool CanStartMinigame(Sara.Gameplay.Products.Recipes.RecipeStep recipeStep, List<string> messages)
		{
			// Check if state of recipe step is different from InProgress OR that the state is InProgress AND
			// the recipe step of the mixing is the same recipe step as the one we want to move forward
			return RecipeStep == null || RecipeStep.State != Sara.Gameplay.Products.Recipes.RecipeStepState.InProgress || RecipeStep == recipeStep;
		}

		protected override IEnumerator EndGameEnumerator()
		{
			passiveTimer.Hide();
			
			// StopDevice waits for the mixer's stop animation, so the despawn happens only after
			// it.
			yield return compositionController.Mixer.StopDevice();

			SimplePool.Despawn(compositionController);

			yield return null;
		}

		protected override IEnumerator SuspendEnumerator()
		{
			yield return base.SuspendEnumerator();
			
			// Mixer mixing is suspended only after the base suspension has finished.
			compositionController.Mixer.SuspendMixing();
		}

		#region Implementation of PassiveMinigameController

		protected override LocalizationKey RefillStarsContextLocalizationKey => LocalizationKeys.RefillStatementMixing;

		#endregion
	}
}
