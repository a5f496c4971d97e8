using Pelsara.Jalribex.Gameplay.Minigames;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// Perfect, great and good by the share of an action's time used (swipe arrows, knead targets).
	/// </summary>
	public class PerformanceThresholdTests
	{
		[Theory]
		[InlineData( 0f, PlayerPerformance.Perfect )]
		[InlineData( 0.33f, PlayerPerformance.Perfect )]
		[InlineData( 0.34f, PlayerPerformance.Great )]
		[InlineData( 0.66f, PlayerPerformance.Great )]
		[InlineData( 0.67f, PlayerPerformance.Good )]
		[InlineData( 1.5f, PlayerPerformance.Good )]
		public void ShareOfTimeUsedRatesTheAction( float normalizedTime, PlayerPerformance expected )
		{
			Assert.Equal( expected, PlayerPerformanceUtility.GetPerformanceFromNormalizedTime( normalizedTime ) );
		}
	}
}
