/*
 * Boots the game and follows one achievement from incomplete to complete through a dinner party
 * started with a freshly finished dish. It then collects the reward the way the achievements
 * window does, and checks that a repeat collect and a premature one are each refused with a logged
 * error. Completing and collecting are separate steps: the party completes the achievement, while
 * the currency arrives only through the box's Obtain followed by SetRewardGiven.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Jalribex.Tests.Start;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Dinner
{
	[Collection( "Engine" )]
	public class AchievementTests
	{
		[Fact]
		public void AnAchievementFollowsTheGamesEventsIsReadyToCollectOnceCompleteAndIsCollectedOnce()
		{
			TestGame.Boot();
			var service = DinnerGame.Service<AchievementService>();
			var player = LocalPlayer.Instance;
			var firstParty = service.GetAchievementById( "achievement_1" );   // throw a dinner party
			var cooking = service.GetAchievementById( "achievement_2" );      // cook ten dishes
			Assert.Equal( new[] { "achievement_1", "achievement_2", "achievement_3" }, service.Achievements.Select( a => a.ID ) );

			var pizza = DinnerGame.Dish( "PizzaMargherita" );
			// Finishing one pizza through DinnerGame.Dish already counts toward the ten-dish
			// achievement: 1 of 10 gives 0.1, checked to three decimals.
			Assert.Equal( 0.1f, cooking.Progress, 3 );
			Assert.False( firstParty.IsComplete );

			var party = new DinnerPartySession();
			party.AddRecipe( new SelectedRecipe( pizza.Recipe, IngredientQualityType.Level1, RecipeCompletionStatus.Completed, pizza ) );
			party.AddGuest( DinnerGame.Guest( "guest_emma" ) );
			// Starting the session is what completes the party achievement; before this call it
			// was asserted incomplete.
			DinnerGame.Service<DinnerPartyService>().StartSession( party );

			// Complete, its reward not given yet: the achievements window shows it ready to be collected.
			Assert.True( firstParty.IsComplete );
			Assert.Equal( ObjectiveState.Complete, firstParty.State );
			Assert.False( firstParty.IsRewardGiven );
			Assert.Contains( player.BlogEntries, e => e is AchievementBlogEntry );
			Assert.False( cooking.IsComplete );

			// Collected as the window's collect button does it: the box's rewards, then the mark.
			int softCurrency = player.SoftCurrency.Value;
			firstParty.RewardBox.Obtain( false, "Achievement", TrackLocation.AchievementsScreen );
			firstParty.SetRewardGiven();
			Assert.True( firstParty.IsRewardGiven );
			Assert.Equal( softCurrency + 100, player.SoftCurrency.Value );

			// A second collect is refused.
			var errors = new List<string>();
			// Only error-level messages are kept, so the asserted list follows the order of the
			// two SetRewardGiven calls below.
			Application.LogCallback onLog = ( message, stack, type ) => { if( type == LogType.Error ) errors.Add( message ); };
			Application.logMessageReceived += onLog;
			firstParty.SetRewardGiven();
			// The cooking achievement is still at 0.1, so its collect is refused as not completed
			// and IsRewardGiven stays false.
			cooking.SetRewardGiven();
			Application.logMessageReceived -= onLog;
			Assert.Equal( new[] { "rewardBox already given", "Quest not yet completed" }, errors );
			Assert.False( cooking.IsRewardGiven );
		}
	}
}
