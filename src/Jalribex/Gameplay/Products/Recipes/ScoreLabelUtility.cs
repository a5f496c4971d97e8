/*
 * Turns an obtained score into a label by its fraction of the maximum, and maps each label to a
 * reward box size. For example, 45 of 50 is 0.9, giving ToDieFor; exactly 0.8 gives Scrumptious,
 * and 0.5 gives Tasty.
 */
using System;
using Pelsara.Jalribex.Rewards;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
	public static class ScoreLabelUtility
	{
		public static ScoreLabel GetScoreLabel(float obtainedScore, float maximumPossibleScore)
		{
			var labelPercentage = (obtainedScore / maximumPossibleScore);
			
			if (labelPercentage > 0.8f)
			{
				return ScoreLabel.ToDieFor;
			}
			
			if (labelPercentage > 0.5f)
			{
				return ScoreLabel.Scrumptious;
			}
			
			return ScoreLabel.Tasty;
		}

		public static RewardBoxSize ToRewardBoxSize(this ScoreLabel label)
		{
			switch (label)
			{
				case ScoreLabel.Tasty:
					return RewardBoxSize.Small;
				case ScoreLabel.Scrumptious:
				   return RewardBoxSize.Medium;
				case ScoreLabel.ToDieFor:
					return RewardBoxSize.Large;
				default:
					// Any value outside the three labels throws instead of picking a box size.
					throw new ArgumentException("Unknown scorelabel " + label);
			}
		}
	}
}
