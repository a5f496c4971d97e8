using System.IO;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.UI.Phone.Notification;
using Xunit;

namespace Jalribex.Tests.Start
{
	/// <summary>The tablet's screens and the table's customization played with the device's typed lines, past the tutorial and a first party.</summary>
	[Collection( "Engine" )]
	public class TabletJobTests
	{
		/// <summary>
		/// From home after the party: the party's achievement collected; the quests, the blog (its progress area), the
		/// friends (its Facebook connect, answered cancelled by the sign-in: the error popup, closed) and the credits (the options tile) each opened and left;
		/// the header's add button's shop with the coins package bought; then the kitchen's table, a plate bought and laid.
		/// </summary>
		public const string TabletScreensAndTheTable =
			"tap UI/HomeTabletWindow/BlockAchievements\n" +
			"wait 1\n" +
			"tap UI/AchievementsTabletWindow/achievementGuIs/itemTemplate/ReadyToBeCollected/collectButton\n" +
			"wait 1\n" +
			"show\n" +
			"tap UI/TabletHeaderWindow/backButton\n" +
			"wait 1\n" +
			"tap UI/HomeTabletWindow/BlockQuests\n" +
			"wait 1\n" +
			"show\n" +
			"tap UI/TabletHeaderWindow/backButton\n" +
			"wait 1\n" +
			"tap UI/HomeTabletWindow/BlockBlog/progressGameObject\n" +
			"wait 1\n" +
			"show\n" +
			"tap UI/TabletHeaderWindow/backButton\n" +
			"wait 1\n" +
			"tap UI/HomeTabletWindow/BlockFriendsList\n" +
			"wait 1\n" +
			"show\n" +
			"tap UI/PopupWindowService/closeButton\n" +
			"wait 1\n" +
			"tap UI/HomeTabletWindow/BlockOptions\n" +
			"wait 1\n" +
			"show\n" +
			"tap UI/TabletHeaderWindow/backButton\n" +
			"wait 1\n" +
			"tap UI/TabletHeaderWindow/currenciesGUI/instance/addMoreButton\n" +
			"wait 1\n" +
			"tap UI/ShopTabletWindow/packageGuis/itemTemplate[2]\n" +
			"wait 1\n" +
			"tap UI/BuyPopupWindow/buyButton\n" +
			"wait 3\n" +
			"show\n" +
			"tap UI/TabletHeaderWindow/backButton\n" +
			"wait 1\n" +
			"tap UI/TabletHeaderWindow/closeButton\n" +
			"wait 1\n" +
			"tap Game/Kitchen/ButtonTable\n" +
			"wait 2\n" +
			"tap UI/TableCustomizationWindow/availableCategoriesGUI/itemTemplate[3]\n" +
			"wait 1\n" +
			"tap UI/TableCustomizationWindow/categoryOptionsGUI/itemTemplate[1]\n" +
			"wait 1\n" +
			"tap UI/TableCustomizationWindow/buyButton\n" +
			"wait 1\n" +
			"tap UI/BuyPopupWindow/buyButton\n" +
			"wait 1\n" +
			"show\n";

		[Fact]
		public void AfterAPartyTheTabletsScreensAreReachedByTapsAnAchievementCollectedCoinsBoughtAndAPlateLaid()
		{
			// A player not signed in to Facebook (the sign-in stand-in keeps an earlier test's user).
			Facebook.Unity.FB.LogOut();
			TestGame.BootPastTutorial();
			var printed = new StringWriter();
			var device = new Host.Device( printed );
			PartyJobTests.ThrowAParty( device, printed );
			var party = ServiceLocator.Instance.GetService<AchievementService>().GetAchievementById( "achievement_1" );
			Assert.True( party.IsComplete );

			// The blog's coins, their timer a second from its end, collected from its tile: the timer is replaced and
			// reports nothing once its end has passed, so no stale "coins ready" comes while the blog fills anew (the timer is
			// reached in a function of its own, so the test keeps no hold on it).
			void EndTheBlogTimerInASecond() => LocalPlayer.Instance.FollowerRewardTimer.SetRemainingTime( 1 );
			EndTheBlogTimerInASecond();
			int ready = PhoneActionCenter.Notifications.Count( notification => notification.TitleKey == "NotificationCoinsReady" );
			int coins = LocalPlayer.Instance.SoftCurrency.Value;
			device.Play( "wait 1\ntap UI/HomeTabletWindow/BlockBlogReadyToCollect\nwait 1\nsleep 2" );
			Assert.True( LocalPlayer.Instance.SoftCurrency.Value > coins, "the blog's coins collected" );
			Assert.Equal( ready, PhoneActionCenter.Notifications.Count( notification => notification.TitleKey == "NotificationCoinsReady" ) );
			coins = LocalPlayer.Instance.SoftCurrency.Value;
			// The store stand-in answers unpaid: the test lets the coins package's purchase through, as if paid.
			UnityEngine.Purchasing.StandInStore.AllowNextPurchase( "jalribex.coins.small" );

			printed.GetStringBuilder().Clear();
			device.Play( TabletScreensAndTheTable );

			string shown = printed.ToString();
			Assert.True( party.IsRewardGiven );
			foreach( string window in new[] { "Achievements", "Quests", "Blog", "Options", "ShopTabletWindow", "TableCustomization" } )
				Assert.Contains( "window " + window + " (Default), focussed", shown );
			Assert.Contains( "AchievementsTabletWindow/achievementGuIs/itemTemplate/Collected/checkmark", shown );
			// Each row's reward box shows its reward's amount, and no entry of a kind it doesn't give.
			Assert.Contains( "itemTemplate[1]/InProgress/inlineRewardBoxGuiSubPrefab/InlineRewardBoxGUI(Clone)/softCurrency/countText: \"200\"", shown );
			Assert.DoesNotContain( "itemTemplate[1]/InProgress/inlineRewardBoxGuiSubPrefab/InlineRewardBoxGUI(Clone)/hardCurrency", shown );
			// The starter pack's discount shows; a package without one shows no label.
			Assert.Contains( "UI/ShopTabletWindow/mainPromotion/instance/discountGameObject/discountText: \"-50%\"", shown );
			Assert.DoesNotContain( "discountText: \"-%\"", shown );
			Assert.Contains( "DinnerParty/dishScore", shown );
			Assert.Contains( "UI/PopupWindowService/titleText: \"NOLOC:OptionsConnect\"", shown );
			Assert.Contains( "UI/PopupWindowService/descriptionText: \"NOLOC:PopUpFBError\"", shown );
			Assert.Contains( "UI/TabletHeaderWindow/title: \"NOLOC:OptionsCredits\"", shown );
			// The achievement's 100 coins, the package's 2000, less the plate's 300.
			Assert.Equal( coins + 100 + 2000 - 300, LocalPlayer.Instance.SoftCurrency.Value );
			TableItem plate = LocationID.DinnerPartyLocationIDs.Visuals.Get<TableVisualsController>().GetActiveItemFromCategory( TableItemCategory.Plates );
			Assert.Equal( "Scandinavian plates", plate.DisplayName );
			Assert.True( plate.ShopItem.IsOwned );
			Assert.Equal( WindowID.Main.TableCustomization, ServiceLocator.Instance.GetService<IWindowService>().FocussedWindow.ID );
			Assert.DoesNotContain( "? ", shown );

			// The promotions' Elegance set (its label the data's key in English) bought is laid, chairs and plates, and kept once the table is left.
			printed.GetStringBuilder().Clear();
			device.Play( "tap UI/TableCustomizationWindow/availableCategoriesGUI/itemTemplate[1]\nwait 1\nshow\ntap UI/TableCustomizationWindow/promotionsGUI/itemTemplate[1]\nwait 1\n" +
				"tap UI/TableCustomizationWindow/buyButton\nwait 1\ntap UI/BuyPopupWindow/buyButton\nwait 1\ntap UI/TabletHeaderWindow/backButton\nwait 1" );
			Assert.Contains( "UI/TableCustomizationWindow/promotionsGUI/itemTemplate[1]/discountText: \"-40%\"", printed.ToString() );
			Assert.Equal( coins + 100 + 2000 - 300 - 250, LocalPlayer.Instance.SoftCurrency.Value );
			Assert.Equal( new[] { TableItem.Plates.Elegance, TableItem.Chairs.Elegance }, LocalPlayer.Instance.TableVisualsData.Items );
		}
	}
}
