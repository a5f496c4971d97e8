using Pelsara.Jalribex;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Sheets;
using Xunit;

namespace Jalribex.Tests.Dinner
{
	[Collection( "Engine" )]
	public class ObjectiveTests
	{
		[Fact]
		public void AnObjectiveCompletesAtItsCountOnceAndThenStopsCounting()
		{
			var objective = (CountableObjective)new ObjectiveSettings( ObjectiveType.ThrowDinnerParty, 2 ).CreateObjective();
			int completions = 0;
			objective.OnCompletedEvent += o => completions++;
			var party = new DinnerPartySession();

			Events.DinnerParties.OnCompleted( party );
			Assert.False( objective.IsCompleted );
			Assert.Equal( 0.5f, objective.Progress );

			Events.DinnerParties.OnCompleted( party );
			Assert.True( objective.IsCompleted );
			Assert.Equal( 1, completions );

			Events.DinnerParties.OnCompleted( party );
			Assert.Equal( 2, objective.ObtainedCount );
			Assert.Equal( 1, completions );
			objective.Dispose();
		}

		[Fact]
		public void FulfilledPreferencesOfAPartyCountTogetherUpToTheRequiredCount()
		{
			var objective = (CountableObjective)new ObjectiveSettings( ObjectiveType.FulfillFoodPreference, 3 ).CreateObjective();
			var guests = DinnerGuests.FromSheet();
			var party = new DinnerPartySession();
			party.AddGuest( guests.Find( g => g.ID == "guest_emma" ) );
			party.AddGuest( guests.Find( g => g.ID == "guest_sofia" ) );
			party.AddRecipe( DinnerGuests.Dish( "PizzaMargherita" ) );
			party.AddRecipe( DinnerGuests.Dish( "ApplePie" ) );

			Events.DinnerParties.OnCompleted( party );
			Assert.Equal( 2, objective.ObtainedCount );
			Events.DinnerParties.OnCompleted( party );
			Assert.Equal( 3, objective.ObtainedCount );
			Assert.True( objective.IsCompleted );
			objective.Dispose();
		}
	}
}
