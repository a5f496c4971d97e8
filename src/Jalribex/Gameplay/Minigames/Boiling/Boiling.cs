using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Kitchen.Stove;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Locations.Minigames.Boiling;
using Pelsara.Jalribex.Timers;
using Pelsara.Localizations;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Boiling
{
	/// <summary>
	/// Passive minigame that boils a dish in a pan on a burner of the stove: the ingredients go
	/// into the pan (its composition), the burner is turned on and the game suspends; once the
	/// timer is done the burner is turned off and the pan taken away.
	/// </summary>
	public class Boiling : PassiveMinigameController<BoiledProduct>
	{
		private Stove stove;

		public override MinigameID MinigameID
		{
			get { return MinigameID.Boiling; }
		}

		private Stove Stove
		{
			get
			{
				if ( stove == null )
				{
					stove = EquipmentID.Stove.Get<Stove>();
				}
				return stove;
			}
		}

		private Transform StoveDishSpawn
		{
			get { return BoilingLocationID.StoveDishSpawn.Transform; }
		}

		protected override LocalizationKey RefillStarsContextLocalizationKey
		{
			get { return LocalizationKeys.RefillStatementBoiling; }
		}

		/// <summary>
		/// A step in progress already has its burner; otherwise a burner must be free.
		/// </summary>
		public override bool CanStartMinigame( RecipeStep recipeStep, List<string> messages )
		{
			if ( recipeStep.State == RecipeStepState.InProgress )
			{
				return true;
			}
			return Stove.IsBurnerAvailable;
		}

		private PanCompositionController SpawnPan()
		{
			PanCompositionController pan = SimplePool.Spawn( ResultingProduct.AnimationPrefab ).GetComponent<PanCompositionController>();
			pan.transform.SetParent( StoveDishSpawn, false );
			return pan;
		}

		protected override IEnumerator RestoreRecipeStepInProgressEnumerator()
		{
			PanCompositionController pan = SpawnPan();
			yield return pan.RestoreEnumerator();

			Burner burner = Stove.GetFreeBurner();
			burner.RestoreDish( RecipeStep, pan.gameObject );
			burner.SetTurnOffTimer( RecipeStep.ProgressTimer, true );
			burner.TurnOnInstantly();
			Stove.OvenTimer.SetTimer( RecipeStep.ProgressTimer );
		}

		protected override IEnumerator GameEnumerator()
		{
			HideBackButton();

			if ( RecipeStep.State == RecipeStepState.Ready )
			{
				yield return PutPanOnBurnerEnumerator();
				yield return new WaitForSeconds( 1f );
				SuspendGameFromMinigame();
				yield break;
			}

			ShowBackButton();
			yield return BoilingEnumerator();
		}

		private IEnumerator PutPanOnBurnerEnumerator()
		{
			PanCompositionController pan = SpawnPan();
			yield return pan.PlayEnumerator();

			Burner burner = Stove.GetFreeBurner();
			burner.AddDish( RecipeStep, pan.gameObject );
			yield return burner.WaitForTurnOn();
			burner.TurnOn();
			pan.PlayLoopAudio();

			// Started once the burner is on, so putting the pan on takes no boiling time.
			PersistentTimer timer = RecipeStep.StartProgressTimer( InitialTimerState.Paused );
			burner.SetTurnOffTimer( timer );
			Stove.OvenTimer.SetTimer( timer );
			StartPassiveTimer( timer.Resume );
		}

		private IEnumerator BoilingEnumerator()
		{
			ShowPassiveTimerIfInProgress();
			while ( !RecipeStep.IsTimerComplete )
			{
				yield return null;
			}

			Completed();
			Burner burner = Stove.GetBurnerByRecipeStep( RecipeStep );
			yield return burner.WaitForTurnOff();
			burner.TurnOff();

			GameObject dish = burner.DishObject;
			PanCompositionController pan = dish.GetComponent<PanCompositionController>();
			pan.StopLoopAudio();
			yield return burner.RemoveDish( StoveDishSpawn ).WaitForCompletionEnumerator();
			SimplePool.Despawn( dish );
			EndPassiveGame();
		}

		protected override IEnumerator EndGameEnumerator()
		{
			yield return new WaitForSeconds( 0.5f );
		}
	}
}
