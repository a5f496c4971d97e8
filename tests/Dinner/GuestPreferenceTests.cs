using System.Collections.Generic;
using System.Linq;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Xunit;

namespace Jalribex.Tests.Dinner
{
	[Collection( "Engine" )]
	public class GuestPreferenceTests
	{
		[Fact]
		public void AGuestIsHappyWithALikedDishSadWithADislikedOneAndAverageOtherwise()
		{
			var guests = DinnerGuests.FromSheet();
			var emma = guests.First( g => g.ID == "guest_emma" );   // likes Italian
			var lucas = guests.First( g => g.ID == "guest_lucas" ); // likes North American
			var sofia = guests.First( g => g.ID == "guest_sofia" ); // likes cakes and pies
			var session = new DinnerPartySession();
			session.AddGuest( emma );
			session.AddGuest( lucas );
			session.AddGuest( sofia );
			session.AddRecipe( DinnerGuests.Dish( "PizzaMargherita" ) );

			Assert.Equal( Guest.Happiness.Happy, emma.GetHappinessLevel( session ) );
			Assert.Equal( Guest.Happiness.Average, lucas.GetHappinessLevel( session ) );
			Assert.Equal( Guest.Happiness.Average, sofia.GetHappinessLevel( session ) );
			Assert.Equal( 1, session.PreferencesFulfilledCount );

			session.AddRecipe( DinnerGuests.Dish( "ApplePie" ) );
			Assert.Equal( Guest.Happiness.Happy, sofia.GetHappinessLevel( session ) );
			Assert.Equal( 2, session.PreferencesFulfilledCount );

			// A dish of a disliked cuisine outweighs any liked one.
			lucas.UpdateFoodPreference( GuestPreference.GenerateCuisinePreference( new List<Cuisine> { Cuisine.NorthAmerican }, new List<Cuisine> { Cuisine.CakesAndPies } ) );
			Assert.Equal( Guest.Happiness.Sad, lucas.GetHappinessLevel( session ) );
			Assert.Equal( 2, session.PreferencesFulfilledCount );
		}

		[Fact]
		public void AClearedPreferenceIsMadeAgainFromTheSheet()
		{
			var emma = DinnerGuests.FromSheet().First( g => g.ID == "guest_emma" );
			var before = emma.FoodPreference;

			emma.ClearPreference();

			Assert.NotSame( before, emma.FoodPreference );
			Assert.Equal( GuestPreference.PreferenceType.Cuisine, emma.FoodPreference.Type );
			Assert.Same( Cuisine.Italian, emma.FoodPreference.Cuisine );
			Assert.Equal( new[] { Cuisine.Indian }, emma.FoodPreference.Dislikes );
		}
	}
}
