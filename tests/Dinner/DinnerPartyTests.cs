/*
 * Drives a dinner party end to end. A stored dish and the generated guests for the owned seats go
 * into a session, and starting it completes it at once. The test then reads the displayed entry's
 * opinions, the followers gained with the level-up they bring, and the reward box. Other tests
 * check how liked and disliked cuisines set a guest's happiness and the count of fulfilled
 * preferences, that resetting a preference rebuilds it from sheet data, and that loading a save
 * holding fewer guests keeps the full guest list.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Jalribex;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Tutorial;
using Jalribex.Tests.Start;
using Xunit;

namespace Jalribex.Tests.Dinner
{
	[Collection( "Engine" )]
	public class DinnerPartyTests
	{
		[Fact]
		public void APartyServesStoredDishesToItsGuestsWritesTheirOpinionsAndItsFollowersLevelThePlayerUp()
		{
			TestGame.Boot();
			var service = DinnerGame.Service<DinnerPartyService>();
			var inventory = DinnerGame.Service<DishInventoryService>();
			var player = LocalPlayer.Instance;
			// A score of 900 rather than the helper's default 400, so the followers gained below
			// are enough to pass the next level.
			var pizza = DinnerGame.Dish( "PizzaMargherita", 900f );
			DinnerPartySession completed = null;
			System.Action<DinnerPartySession> onCompleted = s => completed = s;
			// Subscribed before StartSession because the session completes inside that call;
			// unsubscribed right after it.
			Events.DinnerParties.OnCompleted += onCompleted;

			// As the guest invite window does: the stored dish in a dish slot, the guests on the owned seats.
			var party = new DinnerPartySession();
			party.AddRecipe( new SelectedRecipe( pizza.Recipe, IngredientQualityType.Level1, RecipeCompletionStatus.Completed, pizza ) );
			// Generated guests are cut to the number of seats the player owns, the same limit the
			// invite window applies.
			var guests = service.GenerateAvailableGuests().Take( player.Locks.TableSeatsOwnedCount ).ToList();
			Assert.Contains( DinnerGame.Guest( "guest_emma" ), guests );
			guests.ForEach( party.AddGuest );

			// Nothing left to cook: the party is over as soon as it starts.
			Assert.False( service.StartSession( party ) );
			Events.DinnerParties.OnCompleted -= onCompleted;
			Assert.Same( party, completed );
			Assert.DoesNotContain( pizza, inventory.GetStoredDishes() );
			Assert.Equal( pizza.TotalScore, party.Score.TotalScore, 3 );
			Assert.True( player.PartyTimer.RemainingTimeAsSeconds > 0 );

			var entry = player.GetDinnerPartyToBeDisplayed();
			Assert.Same( party, entry.DinnerPartySession );
			Assert.Equal( guests, entry.Opinions.Select( o => o.Guest ) );
			Assert.Equal( Guest.Happiness.Happy, entry.Opinions.First( o => o.Guest.ID == "guest_emma" ).Happiness );   // likes Italian
			Assert.All( entry.Opinions, o => Assert.StartsWith( "GuestComment", o.Comment.Replace( "NOLOC:", "" ) ) );

			// The result window's blocks: the followers, then the reward box.
			var progression = DinnerGame.Service<ProgressionService>();
			int followers = party.FollowersToGainCount;
			// Followers are round(total score × 0.1 + 5 + 10 per guest); for example, a total
			// score of 300 with three guests gives 30 + 5 + 30 = 65.
			Assert.Equal( (int)System.Math.Round( pizza.TotalScore * 0.1 + 5 + guests.Count * 10 ), followers );
			int level = player.Level.Value;
			var unlocks = player.AddFollowers( followers );
			// The level after AddFollowers must equal what the progression table gives for this
			// party's follower count alone.
			Assert.Equal( progression.GetPlayerLevel( followers ), player.Level.Value );
			Assert.True( player.Level.Value > level, "the party's followers pass the next level" );
			Assert.Contains( unlocks, u => u.UnlockType == UnlockItem.Type.LevelUp );

			var box = party.GenerateRewardBox();
			player.AddReward( box );
			Assert.Contains( box, player.RewardBoxes );
			Assert.NotEmpty( box.Rewards );
		}

		[Fact]
		public void AGuestIsHappyWithALikedDishSadWithADislikedOneAndAverageOtherwise()
		{
			TestGame.Boot();
			var emma = DinnerGame.Guest( "guest_emma" );   // likes Italian
			var lucas = DinnerGame.Guest( "guest_lucas" ); // likes North American
			var sofia = DinnerGame.Guest( "guest_sofia" ); // likes cakes and pies
			var session = new DinnerPartySession();
			session.AddGuest( emma );
			session.AddGuest( lucas );
			session.AddGuest( sofia );
			// The local helper makes a Level1 recipe selection with no stored dish, which is
			// enough for happiness checks without going through the kitchen.
			session.AddRecipe( Dish( "PizzaMargherita" ) );

			Assert.Equal( Guest.Happiness.Happy, emma.GetHappinessLevel( session ) );
			Assert.Equal( Guest.Happiness.Average, lucas.GetHappinessLevel( session ) );
			Assert.Equal( Guest.Happiness.Average, sofia.GetHappinessLevel( session ) );
			// Only emma's liking is met by the pizza, so exactly one preference counts as
			// fulfilled.
			Assert.Equal( 1, session.PreferencesFulfilledCount );

			session.AddRecipe( Dish( "ApplePie" ) );
			Assert.Equal( Guest.Happiness.Happy, sofia.GetHappinessLevel( session ) );
			Assert.Equal( 2, session.PreferencesFulfilledCount );

			// A dish of a disliked cuisine outweighs any liked one.
			lucas.UpdateFoodPreference( GuestPreference.GenerateCuisinePreference( new List<Cuisine> { Cuisine.NorthAmerican }, new List<Cuisine> { Cuisine.CakesAndPies } ) );
			// The apple pie now matches lucas's dislike, so he turns sad; the count stays 2
			// because emma and sofia are still happy.
			Assert.Equal( Guest.Happiness.Sad, lucas.GetHappinessLevel( session ) );
			Assert.Equal( 2, session.PreferencesFulfilledCount );
		}

		[Fact]
		public void AResetPreferenceIsMadeAgainFromTheSheet()
		{
			TestGame.Boot();
			var emma = DinnerGame.Guest( "guest_emma" );
			var before = emma.FoodPreference;

			DinnerGame.Service<DinnerPartyService>().ResetGuestPreferences( "guest_emma" );

			// The reset builds a new preference object instead of editing the old one, with values
			// from the sheet: Italian liked, Indian disliked.
			Assert.NotSame( before, emma.FoodPreference );
			Assert.Equal( GuestPreference.PreferenceType.Cuisine, emma.FoodPreference.Type );
			Assert.Same( Cuisine.Italian, emma.FoodPreference.Cuisine );
			Assert.Equal( new[] { Cuisine.Indian }, emma.FoodPreference.Dislikes );
		}

		[Fact]
		public void ASaveThatLacksAGuestOfTheSheetKeepsThatGuest()
		{
			TestGame.Boot();
			var service = DinnerGame.Service<DinnerPartyService>();
			var guests = service.Guests.ToList();

			// The save data lists only the first guest; after LoadFrom the service still holds
			// every guest, in the same order.
			service.LoadFrom( new Pelsara.Jalribex.GameState.DinnerPartyServiceData { guests = guests.Take( 1 ).ToList() } );

			Assert.Equal( guests, service.Guests );
		}

		static SelectedRecipe Dish( string recipeName )
		{
			return new SelectedRecipe( DinnerGame.Recipe( recipeName ), IngredientQualityType.Level1 );
		}
	}
}
