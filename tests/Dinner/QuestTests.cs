/*
 * Tests quests and objectives. Guest quests are generated once the tutorial is over, one per guest
 * in guest order. Each is completed by finishing dishes under the controller ids its requirements
 * hold, then paid out and replaced for the same guest. A daily challenge's recipes are cooked
 * through its objective, rewarded with an ingredient bag, and renewed when its timer runs out.
 * Regeneration fills in guests left without a quest, and countable objectives listen to
 * completed-party events directly.
 */
using System.Linq;
using Pelsara.Jalribex;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Tutorial;
using Jalribex.Tests.Start;
using Xunit;

namespace Jalribex.Tests.Dinner
{
	[Collection( "Engine" )]
	public class QuestTests
	{
		[Fact]
		public void AGuestQuestCompletesWithTheDishesCookedForItGivesItsRewardAndMakesWayForTheNext()
		{
			TestGame.Boot();
			// The guests' quests come once the tutorial is over, as its last step marks it.
			TutorialSystem.Instance.SetPlayedTutorial( TutorialID.Values.Last() );
			var service = DinnerGame.Service<QuestService>();
			var player = LocalPlayer.Instance;
			service.GenerateQuests();

			var guests = DinnerGame.Service<DinnerPartyService>().Guests;
			Assert.Equal( guests, service.CurrentQuests.Select( q => q.GuestRelated ) );
			var quest = service.CurrentQuests[0];
			Assert.Equal( Quest.Slot.Active, quest.CurrentState );
			int softCurrency = player.SoftCurrency.Value;
			int followers = player.Locks.FollowerCount.Value;

			// Each dish the quest asks for, cooked for it.
			foreach( QuestObjective requirement in quest.Requirements )
			{
				Assert.False( quest.IsCompleted );
				var cooking = new RecipeController();
				// Each requirement holds its own controller id, and DinnerGame.Finish dispatches
				// the completion under that same id, which ties the finished dish to the
				// requirement.
				cooking.LoadData( new Pelsara.Jalribex.GameState.RecipeControllerData { id = "quest-dish-" + quest.Requirements.IndexOf( requirement ) } );
				requirement.SetController( cooking );
				DinnerGame.Finish( "PizzaMargherita", id: cooking.ID );
			}
			Assert.True( quest.IsCompleted );
			// Complete pays the soft currency and followers, then puts a new quest for the same
			// guest in slot 0 in the Refresh state.
			quest.Complete();

			Assert.True( quest.IsRewardGiven );
			Assert.Equal( softCurrency + quest.RewardCurrency, player.SoftCurrency.Value );
			Assert.Equal( followers + quest.FollowersReward, player.Locks.FollowerCount.Value );
			var next = service.CurrentQuests[0];
			Assert.NotSame( quest, next );
			Assert.Same( quest.GuestRelated, next.GuestRelated );
			Assert.Equal( Quest.Slot.Refresh, next.CurrentState );
			Assert.Equal( guests, service.CurrentQuests.Select( q => q.GuestRelated ) );
		}

		[Fact]
		public void ADailyChallengeCompletesWithEachOfItsRecipesCookedForItGivesItsBoxAndIsRenewedWhenItsDayEnds()
		{
			TestGame.Boot();
			var service = DinnerGame.Service<QuestService>();
			var daily = service.DailyChallengeQuest;
			Assert.NotEmpty( daily.Recipes );
			Assert.All( daily.Recipes, r => Assert.True( r.IsAvailable ) );

			// Each recipe cooked from the challenge's screen, which hands its cooking to the challenge.
			foreach( var recipe in daily.Recipes.ToList() )
			{
				Assert.False( daily.IsCompleted );
				// A recipe is Ready until the objective holds a controller for it, InProgress
				// while it does, and Complete once a controller with that id is finished.
				Assert.Equal( ObjectiveState.Ready, daily.GetState( recipe ) );
				var cooking = new RecipeController();
				cooking.LoadData( new Pelsara.Jalribex.GameState.RecipeControllerData { id = "daily-" + recipe.Name, recipe = recipe } );
				daily.Objective.SetController( cooking );
				Assert.Equal( ObjectiveState.InProgress, daily.GetState( recipe ) );
				DinnerGame.Finish( recipe.Name, id: cooking.ID );
				Assert.Equal( ObjectiveState.Complete, daily.GetState( recipe ) );
			}
			Assert.True( daily.IsCompleted );
			var bags = LocalPlayer.Instance.IngredientBags[IngredientQualityType.Level3];
			int owned = bags.OwnedCount;
			// The reward is one Level3 ingredient bag; giving it leaves the same challenge in
			// place, and only the timer replaces it.
			daily.GiveReward( false, Pelsara.Jalribex.Backend.Daltavik.TrackLocation.QuestScreen );
			Assert.True( daily.IsRewardGiven );
			Assert.Equal( owned + 1, bags.OwnedCount );
			Assert.Same( daily, service.DailyChallengeQuest );

			// Midnight: a new challenge.
			service.DailyChallengeTimer.SetRemainingTime( 0 );
			// Two frames at the scene's frame time let the expired timer be noticed and the new
			// challenge be made.
			UnityEngine.EngineLoop.Frames( 2, Host.Scene.FrameTime );
			Assert.NotSame( daily, service.DailyChallengeQuest );
			Assert.False( service.DailyChallengeQuest.IsRewardGiven );
		}

		[Fact]
		public void MissingGuestQuestsAreMadeForTheGuestsWithoutOneAndTheGuestsStayInvitable()
		{
			TestGame.Boot();
			TutorialSystem.Instance.SetPlayedTutorial( TutorialID.Values.Last() );
			var service = DinnerGame.Service<QuestService>();
			var guests = DinnerGame.Service<DinnerPartyService>().Guests.ToList();
			service.GenerateQuests();
			var kept = service.CurrentQuests[2];
			// Only the third quest is kept, placed in slot 0; GenerateQuests must leave it there
			// and make quests for the other guests.
			LocalPlayer.Instance.ClearQuests();
			LocalPlayer.Instance.SetQuest( kept, 0 );

			service.GenerateQuests();

			Assert.Equal( guests, DinnerGame.Service<DinnerPartyService>().Guests );
			Assert.Same( kept, service.CurrentQuests[0] );
			// Compared after ordering by ID, since the new quests' slot order need not match the
			// guest list.
			Assert.Equal( guests.OrderBy( g => g.ID ), service.CurrentQuests.Select( q => q.GuestRelated ).OrderBy( g => g.ID ) );
		}

		[Fact]
		public void AnObjectiveCompletesAtItsCountOnceAndThenStopsCounting()
		{
			TestGame.Boot();
			// A required count of 2 gives a countable objective that counts completed-party events
			// by itself, without any service.
			var objective = (CountableObjective)new ObjectiveSettings( ObjectiveType.ThrowDinnerParty, 2 ).CreateObjective();
			int completions = 0;
			objective.OnCompletedEvent += o => completions++;
			var party = new DinnerPartySession();

			Events.DinnerParties.OnCompleted( party );
			Assert.False( objective.IsCompleted );
			// One party out of two gives progress 0.5.
			Assert.Equal( 0.5f, objective.Progress );

			Events.DinnerParties.OnCompleted( party );
			Assert.True( objective.IsCompleted );
			Assert.Equal( 1, completions );

			// The third party is capped: ObtainedCount stays at 2 and the completed event has
			// fired only once.
			Events.DinnerParties.OnCompleted( party );
			Assert.Equal( 2, objective.ObtainedCount );
			Assert.Equal( 1, completions );
			objective.Dispose();
		}

		[Fact]
		public void FulfilledPreferencesOfAPartyCountTogetherUpToTheRequiredCount()
		{
			TestGame.Boot();
			var objective = (CountableObjective)new ObjectiveSettings( ObjectiveType.FulfillFoodPreference, 3 ).CreateObjective();
			var party = new DinnerPartySession();
			party.AddGuest( DinnerGame.Guest( "guest_emma" ) );
			party.AddGuest( DinnerGame.Guest( "guest_sofia" ) );
			party.AddRecipe( new SelectedRecipe( DinnerGame.Recipe( "PizzaMargherita" ), IngredientQualityType.Level1 ) );
			party.AddRecipe( new SelectedRecipe( DinnerGame.Recipe( "ApplePie" ), IngredientQualityType.Level1 ) );

			// The pizza pleases emma and the pie pleases sofia, so one party adds 2; the second
			// party's 2 is capped at the required 3.
			Events.DinnerParties.OnCompleted( party );
			Assert.Equal( 2, objective.ObtainedCount );
			Events.DinnerParties.OnCompleted( party );
			Assert.Equal( 3, objective.ObtainedCount );
			Assert.True( objective.IsCompleted );
			objective.Dispose();
		}
	}
}
