using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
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
	[Collection( "Engine" )]
	public class TabletScreensTests
	{
		/// <summary>A party of the guests on the owned seats served one stored dish, thrown as the guest invite window throws it.</summary>
		static DinnerPartySession ThrowParty()
		{
			var pizza = DinnerGame.Dish( "PizzaMargherita", 900f );
			var party = new DinnerPartySession();
			party.AddRecipe( new SelectedRecipe( pizza.Recipe, IngredientQualityType.Level1, RecipeCompletionStatus.Completed, pizza ) );
			DinnerGame.Service<DinnerPartyService>().GenerateAvailableGuests().Take( LocalPlayer.Instance.Locks.TableSeatsOwnedCount ).ToList().ForEach( party.AddGuest );
			DinnerGame.Service<DinnerPartyService>().StartSession( party );
			return party;
		}

		[Fact]
		public void TheBlogShowsThePartysEntryWithItsScoreAndThePlayerAndBackReturnsHome()
		{
			IWindowService windows = TabletGame.Boot();
			LocalPlayer.Instance.SetName( "Ana" );
			var party = ThrowParty();

			TabletGame.Open( WindowID.Main.Home );
			TabletGame.Open( WindowID.Main.Blog );

			var entry = WindowID.Main.Blog.GetWindow<Pelsara.Jalribex.UI.Blog.BlogTabletWindow>().GetComponentsInChildren<DinnerPartyBlogEntryGUI>().Single();
			Assert.Equal( ( (int)party.Score.TotalScore ).ToString(), entry.transform.Find( "dishScore" ).GetComponent<Text>().text );
			Assert.Equal( "Ana", entry.transform.parent.Find( "playerNameText" ).GetComponent<Text>().text );
			TabletGame.Play( "tap UI/TabletHeaderWindow/backButton" );
			Assert.Equal( WindowID.Main.Home, windows.FocussedWindow.ID );
		}

		[Fact]
		public void AfterAPartyTheTabletOpensItsResultWhoseFeedShowsTheGuestsCommentsAndContinueGoesOnToTheFollowers()
		{
			IWindowService windows = TabletGame.Boot();
			var party = ThrowParty();
			var entry = LocalPlayer.Instance.GetDinnerPartyToBeDisplayed();
			int level = LocalPlayer.Instance.Level.Value;

			TabletGame.Play( "tap Game/Kitchen/Tablet" );
			EngineLoop.RunFor( 20f, Host.Scene.FrameTime );

			Assert.Equal( WindowID.Main.DinnerPartyResult, windows.FocussedWindow.ID );
			var comments = Host.SceneBuilder.Find( "UI/DinnerPartyResultWindow/feedController/GuestComments" ).GetComponentsInChildren<Pelsara.Jalribex.UI.Tablet.GuestOpinionGUI>()
				.Select( guest => guest.transform.Find( "guestCommentText" ).GetComponent<Text>().text );
			Assert.Equal( entry.Opinions.Select( opinion => opinion.Comment ).OrderBy( c => c ), comments.OrderBy( c => c ) );
			// The comments are shown twice past the tutorial: the second continue ends the block, the followers are counted in.
			TabletGame.Play( "tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton" );
			EngineLoop.RunFor( 20f, Host.Scene.FrameTime );
			TabletGame.Play( "tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton" );
			EngineLoop.RunFor( 20f, Host.Scene.FrameTime );
			Assert.True( LocalPlayer.Instance.Level.Value > level, "the party's followers level the player up" );
		}
	}
}
