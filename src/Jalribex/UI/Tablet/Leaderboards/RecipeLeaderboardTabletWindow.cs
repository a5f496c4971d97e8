/*
 * Shows a recipe's leaderboard. The static Show gets the window through the window service, builds
 * a Leaderboard for the recipe, fills the window and then opens it. The entries become one
 * rich-text block with a line each, and the local player's line is wrapped in bold tags.
 */
using System.Text;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.Leaderboards;
using Pelsara.Localizations;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.Leaderboards
{
	/// <summary>
	/// A recipe's leaderboard: one line per entry with its position, the player's name and high
	/// score; the local player's line is shown in bold.
	/// </summary>
	public class RecipeLeaderboardTabletWindow : TabletContentWindow
	{
		[SerializeField]
		private Text recipeNameText;

		[SerializeField]
		private Text entriesText;

		private static ServiceReference<IWindowService> windows;

		protected override LocalizationKey WindowTitleLocalizationKey
		{
			get { return LocalizationKeys.TabletWindowRecipeLeaderboard; }
		}

		public static void Show( Recipe recipe )
		{
			windows.Reference.GetWindow<RecipeLeaderboardTabletWindow>().ShowLeaderboard( new Leaderboard( recipe ) );
		}

		private void ShowLeaderboard( Leaderboard leaderboard )
		{
			recipeNameText.text = leaderboard.Recipe.DisplayName;

			var lines = new StringBuilder();
			foreach( LeaderboardEntry entry in leaderboard.Entries )
			{
				// Positions count from zero, so the top entry reads 1; a score of 1234.6 shows as
				// 1235.
				string line = ( entry.Position + 1 ) + ". " + entry.Player.Name + " " + Mathf.RoundToInt( entry.Score );
				lines.AppendLine( entry.IsLocalPlayer ? "<b>" + line + "</b>" : line );
			}
			entriesText.text = lines.ToString();
			Open();
		}
	}
}
