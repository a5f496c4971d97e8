using System.Collections;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Minigame;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// An active minigame scored by how long the player takes to do the desired actions
	/// (TimeBasedScoreSettings): the score and stars fall as time passes.
	/// </summary>
	public abstract class TimeBasedMinigameController<MinigameProductType> : ActiveMinigameController<MinigameProductType> where MinigameProductType : MinigameProduct
	{
		[SerializeField]
		private TimeBasedMinigameGUI minigameGUI;

		[SerializeField]
		private GameObject tutorialInstructions;

		protected TimeBasedMinigameGUI MinigameGUI { get { return minigameGUI; } }

		/// <summary>
		/// Built with the durations of this round (TimeBasedScoreSettings.CreateWithDuration).
		/// </summary>
		protected abstract TimeBasedScoreSettings TimeBasedScoreSettings { get; }

		protected override void InitializeMinigame()
		{
			if ( tutorialInstructions != null )
			{
				tutorialInstructions.SetActive( false );
			}
			MinigameGUI.Initialize( RecipeController, TimeBasedScoreSettings );
		}

		/// <summary>
		/// Stops the clock, so the score and stars stay those of the moment the game ended.
		/// </summary>
		protected override IEnumerator EndGameEnumerator()
		{
			MinigameGUI.Pause( true );
			yield break;
		}

		protected override MinigameResult GetResult()
		{
			return new MinigameResult( MinigameGUI.StarCount, MinigameGUI.Score );
		}

		protected override IEnumerator WaitForResultEnumerator()
		{
			yield return MinigameGUI.WaitForEndAnimation();
			MinigameGUI.Deactivate();
		}

		/// <summary>
		/// The in-game help: shows the instructions and holds the clock until clicked again.
		/// </summary>
		protected void OnTutorialButtonClick()
		{
			if ( tutorialInstructions == null )
			{
				return;
			}
			bool show = !tutorialInstructions.activeSelf;
			tutorialInstructions.SetActive( show );
			MinigameGUI.Pause( show );
		}
	}
}
