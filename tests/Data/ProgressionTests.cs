/*
 * Tests the progression service's lookups from the booted game's sheets. Player level comes from
 * follower count, with unlocks tied to level, and recipe mastery comes from cook count, with its
 * bonus scores.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General.Progress;
using Xunit;

namespace Jalribex.Tests.Data
{
	[Collection( "Engine" )]
	public class ProgressionTests
	{
		/// <summary>The booted game's progression service, with the sheets the scene gives it.</summary>
		private static ProgressionService CreateService()
		{
			Jalribex.Tests.Start.TestGame.Boot();
			return ServiceLocator.Instance.GetService<ProgressionService>();
		}

		[Fact]
		public void FollowersDecideTheLevelAndTheLevelTheUnlocks()
		{
			var progression = CreateService();

			Assert.Equal( 0, progression.GetPlayerLevel( 0 ) );
			// Levels step at follower thresholds: 99 followers stays at level 0, 100 reaches level
			// 1, and level 2 needs 300.
			Assert.Equal( 0, progression.GetPlayerLevel( 99 ) );
			Assert.Equal( 1, progression.GetPlayerLevel( 100 ) );
			Assert.Equal( 4, progression.GetPlayerLevel( 100000 ) );
			Assert.Equal( 300, progression.GetFollowerCountRequiredForLevel( 2 ) );
			Assert.Equal( 2, progression.GetCuisineCountUnlockLevel( 2 ) );
			// A cuisine count that no level unlocks returns int.MaxValue.
			Assert.Equal( int.MaxValue, progression.GetCuisineCountUnlockLevel( 4 ) );
			Assert.Equal( 80, progression.BlogMaxRewardRecordForLevel( 1 ) );
			Assert.Equal( 1, progression.FirstLevelRecord.RecipeSlotCount );
			Assert.Equal( 6, progression.MaximumLevelRecord.TableSeatCount );
		}

		[Fact]
		public void CookingARecipeMoreOftenRaisesItsMastery()
		{
			var progression = CreateService();

			Assert.Equal( 0, progression.GetRecipeMasteryLevel( 0 ) );
			Assert.Equal( 2, progression.GetRecipeMasteryLevel( 3 ) );
			Assert.Equal( 3, progression.GetRecipeMasteryLevel( 7 ) );
			// Seven cooks reach mastery 3 and a quarter of the way to the next level, while at 20
			// cooks the progress reads 0.
			Assert.Equal( 0.25f, progression.GetRecipeMasteryProgressForNextLevel( 7 ) );
			Assert.Equal( 0f, progression.GetRecipeMasteryProgressForNextLevel( 20 ) );
			// Mastery 3 adds 0.1 to the score, half of the 0.2 maximum.
			Assert.Equal( 0.1f, progression.GetMasteryBonusScore( 3 ) );
			Assert.Equal( 0.2f, progression.GetMaximumMasteryBonusScore() );
		}
	}
}
