/*
 * Pins the shared scoring with small hand-picked inputs: star thresholds on a score, and a
 * time-based round built from sheet columns read from JSON, whose durations, score fall and star
 * drops are asserted directly.
 */
using Pelsara.Jalribex.Sheets;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// The scoring the minigames share: stars from a score, and the time-based score and stars.
	/// </summary>
	public class ScoringRulesTests
	{
		[Fact]
		public void ScoreEarnsAStarFromItsThresholdOn()
		{
			var stars = new ScoreStarSettings( 10, 20, 30 );

			// A threshold counts as reached at its own value: 9.9 is short of 10, 10 earns one
			// star, and 29.9 stays at two.
			Assert.Equal( 0, stars.GetStarCountFromScore( 9.9f ) );
			Assert.Equal( 1, stars.GetStarCountFromScore( 10 ) );
			Assert.Equal( 2, stars.GetStarCountFromScore( 29.9f ) );
			Assert.Equal( 3, stars.GetStarCountFromScore( 30 ) );
			Assert.Equal( 3, stars.GetStarCountFromScore( 1000 ) );
		}

		[Fact]
		public void TimeBasedScoreFallsFromFastestToGameOverAndLosesAStarAtEachStarDuration()
		{
			// Sheet columns: 2 s an action, stars at 1.5, 2 and 3 times that, game over at 4 times.
			var sheet = JsonUtility.FromJson<TimeBasedScoreSettings>(
				"{\"desiredActionCount\":5,\"minimalActionDuration\":2,\"threeStarFactor\":1.5,\"twoStarFactor\":2," +
				"\"oneStarFactor\":3,\"gameOverFactor\":4,\"maximumScore\":100}" );

			TimeBasedScoreSettings round = sheet.CreateWithDuration( 10, sheet.DesiredActionCount );

			Assert.Equal( 20f, round.FastestDuration );
			Assert.Equal( 25f, round.ThreeStarDuration );
			Assert.Equal( 30f, round.TwoStarDuration );
			Assert.Equal( 40f, round.OneStarDuration );
			Assert.Equal( 50f, round.TotalDuration );

			Assert.Equal( 100f, round.GetScoreByTimePassed( 12 ) );
			// The 50 fits a straight fall from 100 at the fastest 20 s to 0 at the total 50 s: (50
			// - 35) / (50 - 20) = 0.5.
			Assert.Equal( 50f, round.GetScoreByTimePassed( 35 ), 3 );
			Assert.Equal( 0f, round.GetScoreByTimePassed( 60 ) );

			Assert.Equal( 3, round.GetStarCountByTimePassed( 24.9f ) );
			// A star is lost at its duration itself, so 25 s already gives two.
			Assert.Equal( 2, round.GetStarCountByTimePassed( 25 ) );
			Assert.Equal( 1, round.GetStarCountByTimePassed( 30 ) );
			Assert.Equal( 0, round.GetStarCountByTimePassed( 40 ) );
			// 0.6 matches the two-star 30 s over the total 50 s.
			Assert.Equal( 0.6f, round.GetStarFraction( 2 ), 3 );
		}
	}
}
