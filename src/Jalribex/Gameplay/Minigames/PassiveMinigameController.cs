using System;
using System.Collections;
using Pelsara.Jalribex.Gameplay.Minigames.UI;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Localizations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// A minigame that runs on the step's persistent timer: the first play starts the timer and
	/// suspends, a later play (the timer done) completes the step with the stars and score of the
	/// step's passive timer record, by how soon after the timer's end the dish is collected.
	/// </summary>
	public abstract class PassiveMinigameController<MinigameProductType> : MinigameController<MinigameProductType> where MinigameProductType : MinigameProduct
	{
		[SerializeField]
		protected PassiveTimerGUI passiveTimer;

		private MinigameResult result;

		public override bool IsPassive { get { return true; } }

		/// <summary>
		/// Passive products score from their passive timer record (see MinigameProduct.MaximumScore).
		/// </summary>
		public override float MaximumScore
		{
			get { return RecipeStep == null || RecipeStep.PassiveTimerRecord == null ? 0f : RecipeStep.PassiveTimerRecord.Score; }
		}

		/// <summary>
		/// Text of the offer to refill the stars of this step.
		/// </summary>
		protected abstract LocalizationKey RefillStarsContextLocalizationKey { get; }

		protected override void InitializeMinigame()
		{
			result = null;
			passiveTimer.Hide();
		}

		/// <summary>
		/// Shows the step's timer and starts it counting through startTimer (the timer's Resume).
		/// </summary>
		protected void StartPassiveTimer( Action startTimer )
		{
			passiveTimer.Show( RecipeStep.ProgressTimer );
			startTimer();
		}

		protected void ShowPassiveTimerIfInProgress()
		{
			if ( RecipeStep.ProgressTimer != null && !RecipeStep.IsTimerComplete )
			{
				passiveTimer.Show( RecipeStep.ProgressTimer );
			}
		}

		/// <summary>
		/// The timer is done: the step's result, scored by how long ago the timer ended, is fixed and
		/// goes to the service (the step counts as done, InMinigame -> MinigameResult), the scene
		/// then plays its ending.
		/// </summary>
		protected void Completed()
		{
			passiveTimer.Hide();
			DateTime completionTime = RecipeStep.ProgressTimer.EndTime;
			result = new MinigameResult( RecipeStep.PassiveTimerRecord.GetStars( completionTime ), RecipeStep.PassiveTimerRecord.GetScore( completionTime ) );
			minigameService.Reference.CompleteMinigame( result );
		}

		/// <summary>
		/// The ending has played: the device stops, then the results are left.
		/// </summary>
		protected void EndPassiveGame()
		{
			Framework.Routines.Routine.Start( EndPassiveGameEnumerator() );
		}

		private IEnumerator EndPassiveGameEnumerator()
		{
			yield return EndGameEnumerator();
			yield return LeaveResultsEnumerator();
		}

		protected override MinigameResult GetResult()
		{
			return result;
		}

		protected override IEnumerator SuspendEnumerator()
		{
			passiveTimer.Hide();
			yield break;
		}

		/// <summary>
		/// Leaving while the timer runs suspends the game; the timer keeps counting. Once it is done
		/// the result is in and the game plays on to its end.
		/// </summary>
		protected override void BackButtonPressed()
		{
			if ( result == null )
			{
				SuspendGameFromMinigame();
			}
		}

		protected override void CleanUpMinigame()
		{
			passiveTimer.Hide();
		}
	}
}
