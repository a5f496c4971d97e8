using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Kitchen.Oven;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Locations.Minigames.Baking;
using Pelsara.Jalribex.Timers;
using Pelsara.Localizations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Baking
{
	/// <summary>
	/// Passive minigame that bakes a dish in the oven on a persistent timer: the dish goes in on a
	/// tray, the oven is turned on and the game suspends; once the timer is done the oven is turned
	/// off and the dish taken out.
	/// </summary>
	public class Baking : PassiveMinigameController<BakedProduct>
	{
		private Oven oven;

		/// <summary>
		/// The output object of each step in the oven, for taking it out again.
		/// </summary>
		private readonly Dictionary<RecipeStep, GameObject> resultingObjects = new Dictionary<RecipeStep, GameObject>();

		public override MinigameID MinigameID
		{
			get { return MinigameID.Baking; }
		}

		private Oven Oven
		{
			get
			{
				if ( oven == null )
				{
					oven = EquipmentID.Oven.Get<Oven>();
				}
				return oven;
			}
		}

		private Transform OvenProductSpawn
		{
			get { return BakingLocationID.OvenProductSpawn.Transform; }
		}

		protected override LocalizationKey RefillStarsContextLocalizationKey
		{
			get { return LocalizationKeys.RefillStatementBaking; }
		}

		/// <summary>
		/// A step in progress has its dish on a tray already; otherwise a tray must be free.
		/// </summary>
		public override bool CanStartMinigame( RecipeStep recipeStep, List<string> messages )
		{
			if ( recipeStep.State == RecipeStepState.InProgress )
			{
				return true;
			}
			return Oven.IsTrayAvailable;
		}

		protected override IEnumerator RestoreRecipeStepInProgressEnumerator()
		{
			GameObject inputObject = ResultingProduct.SpawnInputAt( OvenProductSpawn );
			GameObject outputObject = ResultingProduct.SpawnAt( inputObject.transform.parent );
			resultingObjects[RecipeStep] = outputObject;

			Oven.RestoreDish( inputObject, outputObject, RecipeStep.ProgressTimer );
			yield break;
		}

		protected override IEnumerator GameEnumerator()
		{
			HideBackButton();
			yield return Oven.Open().WaitForCompletionEnumerator();

			if ( RecipeStep.State == RecipeStepState.Ready )
			{
				yield return PutProductInOvenEnumerator();
				yield return new WaitForSeconds( 1f );
				SuspendGameFromMinigame();
				yield break;
			}

			ShowBackButton();
			yield return BakingEnumerator();
		}

		private IEnumerator PutProductInOvenEnumerator()
		{
			GameObject inputObject = ResultingProduct.SpawnInputAt( OvenProductSpawn );
			GameObject outputObject = ResultingProduct.Spawn();
			resultingObjects[RecipeStep] = outputObject;

			// Paused until the oven is on, so putting the dish in takes no baking time.
			PersistentTimer timer = RecipeStep.StartProgressTimer( InitialTimerState.Paused );

			yield return Oven.AddDish( inputObject, outputObject, timer ).WaitForCompletionEnumerator();
			yield return Oven.SlideTraysInAndClose().WaitForCompletionEnumerator();
			yield return Oven.EquipmentSlot.WaitForTurnOn();
			Oven.EquipmentSlot.SetTurnOffTimer( timer );
			StartPassiveTimer( timer.Resume );
		}

		private IEnumerator BakingEnumerator()
		{
			ShowPassiveTimerIfInProgress();
			while ( !RecipeStep.IsTimerComplete )
			{
				yield return null;
			}

			Completed();
			yield return Oven.EquipmentSlot.WaitForTurnOff();
			yield return new WaitForSeconds( 0.5f );
			yield return Oven.RemoveDish( resultingObjects[RecipeStep], OvenProductSpawn ).WaitForCompletionEnumerator();
			yield return new WaitForSeconds( 1f );
			resultingObjects[RecipeStep].SetActive( false );
			resultingObjects.Remove( RecipeStep );
			EndPassiveGame();
		}

		protected override IEnumerator EndGameEnumerator()
		{
			yield return Oven.SlideTraysInAndClose().WaitForCompletionEnumerator();
		}

		protected override IEnumerator SuspendEnumerator()
		{
			yield return base.SuspendEnumerator();
			yield return new WaitForSeconds( 0.5f );
		}
	}
}
