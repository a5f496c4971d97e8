/*
 * Tests that boot the tablet, set up player and service state in code, drive the UI through
 * TabletGame.Play scripts, and compare the focused window and scene text, fill or activity with
 * that state. ThrowParty builds the party that the blog and result tests read, and it must run
 * before those screens open. Each test boots again and reads LocalPlayer.Instance, so state is
 * shared through that singleton rather than passed between tests.
 */
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.UI.Blog.Entries.GUI;
using Jalribex.Tests.Dinner;
using UnityEngine.UI;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>
	/// xUnit never runs classes in the same named collection in parallel, which keeps these tests
	/// from racing on the shared player singleton and scene.
	/// </summary>
	[Collection( "Engine" )]
	public class TabletScreensTests
	{
		/// <summary>A party of the guests on the owned seats served one stored dish, thrown as the guest invite window throws it.</summary>
		static DinnerPartySession ThrowParty()
		{
			var pizza = DinnerGame.Dish( "PizzaMargherita", 900f );
			var party = new DinnerPartySession();
			// The dish's recipe goes in at Level1 quality and Completed status, with the dish
			// itself as the prepared product.
			party.AddRecipe( new SelectedRecipe( pizza.Recipe, IngredientQualityType.Level1, RecipeCompletionStatus.Completed, pizza ) );
			// Take caps the guests at the owned seat count; if fewer guests are generated, only
			// those are seated.
			DinnerGame.Service<DinnerPartyService>().GenerateAvailableGuests().Take( LocalPlayer.Instance.Locks.TableSeatsOwnedCount ).ToList().ForEach( party.AddGuest );
			// The session is started only once it holds its dish and its guests.
			DinnerGame.Service<DinnerPartyService>().StartSession( party );
			return party;
		}

		[Fact]
		public void TheBlogShowsThePartysEntryWithItsScoreAndThePlayerAndBackReturnsHome()
		{
			IWindowService windows = TabletGame.Boot();
			LocalPlayer.Instance.SetName( "Ana" );
			var party = ThrowParty();

			// Home is opened first so that the back tap at the end has Home to return to.
			TabletGame.Open( WindowID.Main.Home );
			TabletGame.Open( WindowID.Main.Blog );

			// Single also checks that exactly one entry is shown, the party just thrown.
			var entry = WindowID.Main.Blog.GetWindow<Pelsara.Jalribex.UI.Blog.BlogTabletWindow>().GetComponentsInChildren<DinnerPartyBlogEntryGUI>().Single();
			// The cast truncates the score, so a total of 87.9 must read "87".
			Assert.Equal( ( (int)party.Score.TotalScore ).ToString(), entry.transform.Find( "dishScore" ).GetComponent<Text>().text );
			// The player's name label is a sibling of the entry under its parent, not a child of
			// it.
			Assert.Equal( "Ana", entry.transform.parent.Find( "playerNameText" ).GetComponent<Text>().text );
			TabletGame.Play( "tap UI/TabletHeaderWindow/backButton" );
			Assert.Equal( WindowID.Main.Home, windows.FocussedWindow.ID );
		}

		[Fact]
		public void AfterAPartyTheTabletOpensItsResultWhoseFeedShowsTheGuestsCommentsAndContinueGoesOnToTheFollowers()
		{
			IWindowService windows = TabletGame.Boot();
			var party = ThrowParty();
			// The pending entry and level are read before the tablet is tapped, so the later
			// checks compare with the state from before the result screen.
			var entry = LocalPlayer.Instance.GetDinnerPartyToBeDisplayed();
			int level = LocalPlayer.Instance.Level.Value;
			// Each guest's bar starts at the experience the guest had before the party.
			var bars = entry.Opinions.ToDictionary( opinion => opinion.Guest.Name, opinion => (float)opinion.Guest.Experience / opinion.Guest.RequiredExperience );

			TabletGame.Play( "tap Game/Kitchen/Tablet" );
			// Runs the engine loop so the window opened by the tap can settle before it is
			// checked.
			EngineLoop.RunFor( 20f, Host.Scene.FrameTime );

			Assert.Equal( WindowID.Main.DinnerPartyResult, windows.FocussedWindow.ID );
			var guests = Host.SceneBuilder.Find( "UI/DinnerPartyResultWindow/feedController/GuestComments" ).GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.GuestOpinionGUI>();
			var comments = guests.Select( guest => guest.transform.Find( "guestCommentText" ).GetComponent<Text>().text );
			// Both sides are sorted, so only the set of comments has to match, not the order of
			// the GUIs.
			Assert.Equal( entry.Opinions.Select( opinion => opinion.Comment ).OrderBy( c => c ), comments.OrderBy( c => c ) );
			// Passing true includes inactive children; the fill amount must equal the ratio
			// exactly, as a float.
			Assert.All( guests, guest => Assert.Equal( bars[guest.GetComponentsInChildren<Text>( true ).First( t => t.name == "guestNameText" ).text],
				guest.GetComponentsInChildren<Image>( true ).First( i => i.name == "guestProgressBar" ).fillAmount ) );
			// The comments are shown twice past the tutorial: the second continue ends the block, the followers are counted in.
			TabletGame.Play( "tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton" );
			EngineLoop.RunFor( 20f, Host.Scene.FrameTime );
			TabletGame.Play( "tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton" );
			EngineLoop.RunFor( 20f, Host.Scene.FrameTime );
			// The level must strictly rise, not merely stay the same.
			Assert.True( LocalPlayer.Instance.Level.Value > level, "the party's followers level the player up" );
		}

		[Fact]
		public void QuestsListTheServicesQuestsShowTheFirstOnesObjectivesAndACardSelectsItsQuest()
		{
			IWindowService windows = TabletGame.Boot();
			var service = DinnerGame.Service<Pelsara.Jalribex.Gameplay.Quests.QuestService>();
			// As the tutorial's last step does once it is played.
			service.GenerateQuests();
			var quests = service.CurrentQuests;
			TabletGame.Open( WindowID.Main.Home );

			TabletGame.Play( "tap UI/HomeTabletWindow/BlockQuests" );

			Assert.Equal( WindowID.Main.Quests, windows.FocussedWindow.ID );
			// The first quest is the one selected when the window opens.
			Assert.Equal( quests[0].Title, TabletGame.Text( "UI/QuestsTabletWindow/selectedQuestView/titleText" ) );
			var objectives = Host.SceneBuilder.Find( "UI/QuestsTabletWindow/selectedQuestView/objectiveGuis" ).GetComponentsInChildren<Pelsara.Jalribex.UI.UIKit.Objectives.ObjectiveGUI>();
			Assert.Equal( quests[0].Requirements.Count, objectives.Length );
			// Tapping another active card (the locked guests' cards show locked) selects its quest.
			var cards = Host.SceneBuilder.Find( "UI/QuestsTabletWindow/questGuis" ).GetComponentsInChildren<Pelsara.Jalribex.UI.UIKit.Quests.QuestGUIStateActive>();
			// Only quests in the Active state get an active card, so the two counts must match.
			Assert.Equal( quests.Count( quest => quest.CurrentState == Pelsara.Jalribex.Gameplay.Quests.Quest.Slot.Active ), cards.Length );
			// Indexing cards[1] needs at least two active quests, or the test throws before it
			// taps.
			TabletGame.Play( "tap " + Host.SceneBuilder.Path( cards[1].gameObject ) );
			var selected = WindowID.Main.Quests.GetWindow<Pelsara.Jalribex.UI.Quests.QuestsTabletWindow>().SelectedQuest;
			// NotSame compares references, so tapping the second card must select a different
			// quest object.
			Assert.NotSame( quests[0], selected );
			Assert.Equal( selected.Title, TabletGame.Text( "UI/QuestsTabletWindow/selectedQuestView/titleText" ) );
		}

		[Fact]
		public void ChallengesListTheDailyChallengesRecipesAndCookingOneOpensItsDetails()
		{
			IWindowService windows = TabletGame.Boot();
			var challenge = LocalPlayer.Instance.DailyChallengeQuest;
			TabletGame.Open( WindowID.Main.Home );

			TabletGame.Open( WindowID.Main.Challenges );

			var rows = Host.SceneBuilder.Find( "UI/ChallengesTabletWindow/DailyChallenge" ).GetComponentsInChildren<Pelsara.Jalribex.UI.ChallengeAndQuests.DailyChallengeItemGUI>();
			// Names are compared in order, so the rows must follow the challenge's recipe order
			// and count.
			Assert.Equal( challenge.Recipes.Select( recipe => recipe.DisplayName ), rows.Select( row => row.transform.Find( "recipeNameText" ).GetComponent<Text>().text ) );
			// A freshly booted challenge shows its reward as in progress and not complete.
			Assert.True( Host.SceneBuilder.Find( "UI/ChallengesTabletWindow/Reward/InProgress" ).activeSelf );
			Assert.False( Host.SceneBuilder.Find( "UI/ChallengesTabletWindow/Reward/Complete" ).activeSelf );
			// The cook button is found under the first row's scene path.
			TabletGame.Play( "tap " + Host.SceneBuilder.Path( rows[0].gameObject ) + "/cookButton" );
			Assert.Equal( WindowID.Main.RecipeDetails, windows.FocussedWindow.ID );
		}

		[Fact]
		public void GuestRecipeSelectionShowsTheChosenGuestsAndBuysADishSlot()
		{
			IWindowService windows = TabletGame.Boot();
			TabletGame.Open( WindowID.Main.Home );
			// The guests chosen on the invite screen, on the owned seats.
			var party = new DinnerPartySession();
			// These are the same guests as in ThrowParty, but no dish is added and the session is
			// not started.
			var guests = DinnerGame.Service<DinnerPartyService>().GenerateAvailableGuests().Take( LocalPlayer.Instance.Locks.TableSeatsOwnedCount ).ToList();
			guests.ForEach( party.AddGuest );

			Pelsara.Jalribex.UI.Tablet.GuestRecipeSelectionWindow.Show( party );
			EngineLoop.RunFor( 1f, Host.Scene.FrameTime );

			// IsType fails unless the focused window is this type, and returns it already cast.
			var window = Assert.IsType<Pelsara.Jalribex.UI.Tablet.GuestRecipeSelectionWindow>( windows.FocussedWindow );
			// The option names must match the guests in their seat order.
			Assert.Equal( guests.Select( guest => guest.Name ), window.GetComponentsInChildren<Pelsara.Jalribex.UI.UIKit.Items.Guests.DishSelectionGuestOptionGUI>().Select( option => option.transform.Find( "nameText" ).GetComponent<Text>().text ) );
			// A dish slot not owned yet is bought, once confirmed.
			var slot = window.GetComponentsInChildren<Pelsara.Jalribex.UI.UIKit.Items.Dishes.DishSlotGUI>().First( gui => gui.Item.IsPurchasable );
			// Both currencies are topped up, so whichever one the slot costs cannot block the
			// purchase.
			LocalPlayer.Instance.AddCurrency( CurrencyType.Soft, 100000, "test", TrackLocation.TweakPanel );
			LocalPlayer.Instance.AddCurrency( CurrencyType.Hard, 1000, "test", TrackLocation.TweakPanel );
			TabletGame.Play( "tap " + Host.SceneBuilder.Path( slot.gameObject ) );
			// The slot is bought only on the popup's confirm, not on the first tap.
			TabletGame.Play( "tap UI/PopupWindowService/confirmButton" );
			Assert.True( slot.Item.IsOwned );
		}

		[Fact]
		public void FriendsListShowsTheLoggedInPlayersFacebookFriendsAndSendsOneASeasoning()
		{
			// Logging out first keeps a session from an earlier test out of this one.
			Facebook.Unity.FB.LogOut();
			IWindowService windows = TabletGame.Boot();
			// A device on the network. Barry, a friend, plays first: his saved game publishes his profile.
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			var facebook = DinnerGame.Service<Pelsara.Jalribex.Backend.Facebook.SaraFacebookService>();
			// The friend logs in with the player's id among his friends, keyed by id.
			Facebook.Unity.FB.TestLogIn( "200", "Barry", null, new System.Collections.Generic.Dictionary<string, string> { { "100", "Sara" } } );
			facebook.Login();
			EngineLoop.RunFor( 1f, Host.Scene.FrameTime );
			LocalPlayer.Instance.SetName( "Barry" );
			LocalPlayer.Instance.Save();
			Facebook.Unity.FB.LogOut();
			// Then the player logs in with Barry among her friends.
			Facebook.Unity.FB.TestLogIn( "100", "Sara", null, new System.Collections.Generic.Dictionary<string, string> { { "200", "Barry" } } );
			facebook.Login();
			EngineLoop.RunFor( 1f, Host.Scene.FrameTime );
			TabletGame.Open( WindowID.Main.Home );

			TabletGame.Open( WindowID.Main.FriendsList );

			var friends = WindowID.Main.FriendsList.GetWindow<Pelsara.Jalribex.UI.Tablet.FriendsList.FriendsListTabletWindow>().GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.FriendsList.FriendGUI>();
			// Only the friend is listed; the logged-in player herself is not.
			Assert.Equal( new[] { "Barry" }, friends.Select( friend => friend.transform.Find( "friendName" ).GetComponent<Text>().text ) );
			// Sending him a seasoning starts its cooldown.
			var barry = DinnerGame.Service<FriendsService>().GetFriendById( "200" );
			// No timer exists for a friend who has not been sent a seasoning yet.
			Assert.Null( LocalPlayer.Instance.Seasonings.GetPlayerSeasoningTimer( barry ) );
			TabletGame.Play( "tap " + Host.SceneBuilder.Path( friends[0].GetComponentInChildren<Pelsara.Jalribex.UI.Tablet.FriendsList.SeasoningGUI>().gameObject ) + "/sendButton" );
			// Sending creates the timer; a null here would throw before the assert.
			Assert.False( LocalPlayer.Instance.Seasonings.GetPlayerSeasoningTimer( barry ).IsFinished );
		}

		[Fact]
		public void HomesOptionsTileOpensTheCreditsUnderTheirTitle()
		{
			IWindowService windows = TabletGame.Boot();
			// Tapping the kitchen tablet brings up Home, where the options tile lives.
			TabletGame.Play( "tap Game/Kitchen/Tablet" );

			TabletGame.Play( "tap UI/HomeTabletWindow/BlockOptions" );
			Assert.IsType<Pelsara.Jalribex.UI.Tablet.CreditsWindow>( windows.FocussedWindow );
			// The header title is compared as the literal text the window sets.
			Assert.Equal( "NOLOC:OptionsCredits", TabletGame.Text( "UI/TabletHeaderWindow/title" ) );
		}
	}
}
