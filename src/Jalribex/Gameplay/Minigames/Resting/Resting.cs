/*
 * Runs the passive resting step, with the dish shown through the kitchen window. On a Ready step
 * it opens the window, tweens the dish from the spawn point to the target and starts a paused
 * progress timer. It resumes that timer through StartPassiveTimer after one second and suspends.
 * On a later visit it waits for the timer, tweens the dish back, returns it to the pool, closes
 * the window and ends the passive game. dishObject carries the dish between these coroutines, and
 * a restore places it straight at the target.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Localizations;
using Pelsara.Pooling;
using static Pelsara.Jalribex.Gameplay.Locations.LocationID;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Gameplay.Minigames.UI;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Timers;
using UnityEngine;

// ReSharper disable RedundantNameQualifier

namespace Pelsara.Jalribex.Gameplay.Minigames.Resting
{
	public class Resting : PassiveMinigameController<RestedProduct>
	{
		/// <summary>
		/// Set by the restore or move-in coroutine and despawned by RestEnumerator; it is null
		/// until one of them has run.
		/// </summary>
		private GameObject dishObject;

		/// <summary>
		/// Seconds taken by each of the move-in and move-out tweens.
		/// </summary>
		[SerializeField]
		private float moveInOutDuration = 1f;
		#region Unity Messages

		private Transform ProductSpawn
		{
			get
			{
				return RestingLocationIDs.DishSpawn.Transform;
			}
		}

		private Transform ProductTarget
		{
			get { return RestingLocationIDs.DishTarget.Transform; }
		}

		private KitchenEnvironmentWindow KitchenWindow
		{
			get { return RestingLocationIDs.KitchenWindow.Get<KitchenEnvironmentWindow>(); }
		}

		#endregion

		#region Minigame implementation (Initialize, Game, EndGame...)

		public override MinigameID MinigameID
		{
			get { return MinigameID.Resting; }
		}

		protected override IEnumerator RestoreRecipeStepInProgressEnumerator()
		{
			// No tween on restore: the dish appears already at its resting place.
			this.dishObject = ResultingProduct.SpawnInputAt(ProductTarget);

			yield return KitchenWindow.OpenEnumerator();
		}

		protected override IEnumerator GameEnumerator()
		{
			HideBackButton();
			yield return new WaitForSeconds(0.5f);
			yield return KitchenWindow.OpenEnumerator();

			bool moveProductToSpawn = this.RecipeStep.State == RecipeStepState.Ready;
			if (moveProductToSpawn)
			{
				yield return MoveProductToSpawnEnumerator();
				yield return new WaitForSeconds(1f);
				SuspendGameFromMinigame();
				yield break;
			}

			ShowBackButton();
			yield return RestEnumerator();
		}

		private IEnumerator MoveProductToSpawnEnumerator()
		{
			dishObject = ResultingProduct.SpawnInputAt(ProductSpawn);
			yield return this.dishObject.transform.DOMove(this.ProductTarget, this.moveInOutDuration).WaitForCompletionEnumerator();

			// Started paused, and only after the move-in tween, so neither the tween nor the
			// one-second wait counts as resting time.
			PersistentTimer timer = this.RecipeStep.StartProgressTimer(InitialTimerState.Paused);

			yield return new WaitForSeconds(1f);
			StartPassiveTimer(timer.Resume);
		}

		private IEnumerator RestEnumerator()
		{
			ShowPassiveTimerIfInProgress();
			while (this.RecipeStep.IsTimerComplete == false)
			{
				yield return null;
			}

			
			Completed();
			yield return new WaitForSeconds(1f);
			yield return this.dishObject.transform.DOMove(this.ProductSpawn, this.moveInOutDuration).WaitForCompletionEnumerator();
			
			// Returned to the pool once it is back at the spawn point, before the window closes.
			SimplePool.Despawn(dishObject);
			yield return KitchenWindow.CloseEnumerator();
			EndPassiveGame();
		}

		protected override IEnumerator EndGameEnumerator()
		{
			// Only waits. RestEnumerator closes the window itself before ending the passive game.
			yield return new WaitForSeconds(0.5f);
		}

		public override bool CanStartMinigame(RecipeStep recipeStep, System.Collections.Generic.List<string> messages)
		{
			if (recipeStep.State == RecipeStepState.InProgress)
			{
				return true;
			}

			// Both branches return true, so a step in any state may start resting.
			return true;
		}

		protected override IEnumerator SuspendEnumerator()
		{
			yield return EndGameEnumerator();
		}

		#endregion

		protected override LocalizationKey RefillStarsContextLocalizationKey
		{
			get { return LocalizationKeys.RefillStatementResting; }
		}
	}
}
