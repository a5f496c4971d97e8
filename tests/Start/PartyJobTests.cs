using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Xunit;

namespace Jalribex.Tests.Start
{
	/// <summary>A dinner party played from the start with the device's typed lines, past the tutorial.</summary>
	[Collection( "Engine" )]
	public class PartyJobTests
	{
		/// <summary>From the kitchen's tablet, the party tile: two guests invited, the first dish slot given a pizza to cook (a level 2 bag bought for it), then Cook.</summary>
		public const string InviteGuestsAndPickADish =
			"tap Game/Kitchen/Tablet\n" +
			"wait 1\n" +
			"tap UI/HomeTabletWindow/BlockDinnerParty\n" +
			"wait 1\n" +
			"tap UI/GuestInviteWindow/guestOptionGuis/itemTemplate[1]\n" +
			"tap UI/GuestInviteWindow/guestOptionGuis/itemTemplate[2]\n" +
			"tap UI/GuestInviteWindow/dishSlotGuis/itemTemplate[1]\n" +
			"wait 1\n" +
			"tap UI/CuisinesSelectionWindow/cuisineGuis/itemTemplate[1]\n" +
			"wait 1\n" +
			"tap UI/RecipesSelectionWindow/recipeGuis/itemTemplate[1]\n" +
			"wait 1\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]/buyButton\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]/packageShopGUI/priceButton\n" +
			"tap UI/BuyPopupWindow/buyButton\n" +
			"wait 1\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]/toggle\n" +
			"tap UI/RecipeDetailsWindow/cookButton\n" +
			"wait 1\n" +
			"tap UI/GuestInviteWindow/cookButton\n" +
			"wait 2\n";

		/// <summary>The dish cooked (JobTests.CookTheRunningRecipe), the party is over: its result on the tablet, the comments read, the reward box opened, the farewells.</summary>
		public const string TheResultAndItsReward =
			"tap UI/RecipeResultsWindow/continueButton\n" +
			"wait 3\n" +
			"tap Game/Kitchen/Tablet\n" +
			"wait 20\n" +
			"show\n" +
			"tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton\n" +
			"wait 20\n" +
			"tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton\n" +
			"wait 20\n" +
			"tap UI/DinnerPartyResultWindow/feedController/Rewards/openButton\n" +
			"wait 40\n" +
			"show\n";

		internal static void ThrowAParty( Host.Device device, StringWriter printed )
		{
			JobTests.WithNoOvenTime( () =>
			{
				device.Play( InviteGuestsAndPickADish );
				JobTests.CookTheRunningRecipe( device, printed );
			} );
			device.Play( TheResultAndItsReward );
		}

		[Fact]
		public void APartyIsThrownForInvitedGuestsWithACookedDishAndItsResultBringsFollowersAndAReward()
		{
			TestGame.BootPastTutorial();
			var printed = new StringWriter();
			var device = new Host.Device( printed );
			int followers = LocalPlayer.Instance.FollowerCountAsInt, gems = LocalPlayer.Instance.HardCurrency.Value, coins = LocalPlayer.Instance.SoftCurrency.Value;
			ThrowAParty( device, printed );

			DinnerPartyBlogEntry party = Assert.Single( LocalPlayer.Instance.CombinedBlogEntries.OfType<DinnerPartyBlogEntry>() );
			Assert.Equal( new[] { "Emma", "Lucas" }, party.DinnerPartySession.InvitedGuests.Select( guest => guest.Name ) );
			Assert.Contains( "window DinnerPartyResult (Default), focussed", printed.ToString() );
			Assert.Contains( "feedController/GuestComments/guestOpinionGuIs/itemTemplate[1]/guestNameText: \"Emma\"", printed.ToString() );
			Assert.Equal( followers + party.DinnerPartySession.FollowersToGainCount, LocalPlayer.Instance.FollowerCountAsInt );
			Assert.True( LocalPlayer.Instance.FollowerCountAsInt > followers );
			// The reward box opened: its rewards are the player's (the pizza's bag was bought with coins).
			Assert.False( LocalPlayer.Instance.HasRewardBoxes );
			Assert.True( LocalPlayer.Instance.HardCurrency.Value > gems || LocalPlayer.Instance.SoftCurrency.Value > coins - 25, "the reward added to the wallet" );
			// After the farewells the tablet is back home.
			Assert.Equal( WindowID.Main.Home, ServiceLocator.Instance.GetService<IWindowService>().FocussedWindow.ID );
			Assert.DoesNotContain( "? ", printed.ToString() );
			// The tracking's party level reads the day's party count.
			Assert.Equal( "dinnerparty_001", SpilGames.Unity.Spil.Instance.TrackedEvents.Select( tracked => tracked.Parameters.GetValueOrDefault( "level" ) as string ).Last( level => level != null && level.StartsWith( "dinnerparty_" ) ) );
		}

		/// <summary>
		/// The guest invite's seat for sale tapped and bought: its price is more coins than the player has, the missing coins more gems,
		/// so the buy popup offers a gems package (the test lets the store's purchase through, as if paid); the seat is the player's.
		/// </summary>
		[Fact]
		public void ASeatForSaleIsBoughtFromTheGuestInvite()
		{
			TestGame.BootPastTutorial();
			var printed = new StringWriter();
			var device = new Host.Device( printed );
			// A player at level 1, whose table has a seat more than the two a new player owns (followers added as a party's result adds them).
			LocalPlayer.Instance.AddFollowers( 100 );
			device.Execute( "wait 1" );
			int seats = LocalPlayer.Instance.Locks.TableSeatsOwnedCount;
			string price = LocalPlayer.Instance.Locks.GetNextTableSeatPackage().Price.DisplayPrice;
			string seat = "UI/GuestInviteWindow/availableSeatGuis/itemTemplate[" + ( seats + 1 ) + "]/Purchasable";
			device.Play( "tap Game/Kitchen/Tablet\nwait 1\ntap UI/HomeTabletWindow/BlockDinnerParty\nwait 1\nshow\ntap " + seat + "\nwait 1\n" +
				"tap UI/BuyPopupWindow/buyButton\nwait 1\ntap UI/BuyPopupWindow/buyButton\nwait 1" );
			UnityEngine.Purchasing.StandInStore.AllowNextPurchase( "jalribex.gems.small" );
			device.Play( "tap UI/BuyPopupWindow/buyButton\nwait 3" );

			Assert.Contains( seat + "/priceGUI/priceText: \"" + price + "\"", printed.ToString() );
			Assert.Equal( seats + 1, LocalPlayer.Instance.Locks.TableSeatsOwnedCount );
			Assert.DoesNotContain( "? ", printed.ToString() );
		}
	}
}
