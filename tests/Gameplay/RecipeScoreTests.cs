/*
 * Checks RecipeScore. The total is the score plus the three bonuses, for example 600 + 100 + 50 +
 * 60 = 860. The label follows the total's share of the 1000 maximum: 86 % is ToDieFor with a large
 * reward box, 80 % is Scrumptious and 50 % is Tasty.
 */
using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Rewards;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	public class RecipeScoreTests
	{
		[Fact]
		public void TheTotalAddsEveryBonusAndItsShareOfTheMaximumGivesTheLabel()
		{
			var seasoned = new RecipeScore( 600f, 100f, 50f, 60f, 1000f, new List<string> { "friend1", "friend2" } );
			Assert.Equal( 860f, seasoned.TotalScore );
			Assert.Equal( ScoreLabel.ToDieFor, seasoned.ScoreLabel );
			Assert.Equal( RewardBoxSize.Large, seasoned.ScoreLabel.ToRewardBoxSize() );

			Assert.Equal( ScoreLabel.Scrumptious, new RecipeScore( 700f, 100f, 0f, 0f, 1000f, new List<string>() ).ScoreLabel );
			Assert.Equal( ScoreLabel.Tasty, new RecipeScore( 450f, 50f, 0f, 0f, 1000f, new List<string>() ).ScoreLabel );
		}
	}
}
