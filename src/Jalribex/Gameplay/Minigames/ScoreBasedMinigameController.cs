using System.Collections;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Minigame;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// An active minigame against a clock where each action adds points (ScoreSettings) to the
	/// GUI's score; the stars are the ones that score reached.
	/// </summary>
	public abstract class ScoreBasedMinigameController<MinigameProductType> : ActiveMinigameController<MinigameProductType> where MinigameProductType : MinigameProduct
	{
		[SerializeField]
		private ScoreBasedMinigameGUI minigameGUI;

		[SerializeField]
		private GameObject tutorialInstructions;

		protected ScoreBasedMinigameGUI MinigameGUI { get { return minigameGUI; } }

		protected abstract ScoreSettings ScoreSettings { get; }

		public override float MaximumScore { get { return ScoreSettings.MaximumScore; } }

		protected override void InitializeMinigame()
		{
			if ( tutorialInstructions != null )
			{
				tutorialInstructions.SetActive( false );
			}
			MinigameGUI.Initialize( RecipeController, ScoreSettings );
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
