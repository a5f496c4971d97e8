/*
 * Opens the shop from the header's add button and checks that the cards and the main promotion
 * show the packages of the Shop held by the SpilService, then that tapping a card opens the buy
 * popup for it.
 */
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.UI.Shop;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.UI
{
	[Collection( "Engine" )]
	public class TabletShopTests
	{
		[Fact]
		public void TheHeadersAddButtonOpensTheShopWithItsPackagesAndACardOffersItToBuy()
		{
			IWindowService windows = TabletGame.Boot();
			// The shop is read before the window opens, so its package list is the reference for
			// the cards.
			Shop shop = ServiceLocator.Instance.GetService<SpilService>().Shop;
			TabletGame.Open( WindowID.Main.Home );

			TabletGame.Play( "tap UI/TabletHeaderWindow/currenciesGUI/instance/addMoreButton" );

			var window = Assert.IsType<ShopTabletWindow>( windows.FocussedWindow );
			PackageGUI[] cards = window.transform.Find( "packageGuis" ).GetComponentsInChildren<PackageGUI>();
			// The card titles must match the in-shop packages in order and count.
			Assert.Equal( shop.InShopPackages.Select( package => package.DisplayName ), cards.Select( card => card.transform.Find( "title" ).GetComponent<Text>().text ) );
			Assert.Equal( shop.MainPromotionPackage.DisplayName, TabletGame.Text( "UI/ShopTabletWindow/mainPromotion/instance/title" ) );

			// The tap on this template entry must open the popup for the first package in the
			// list.
			TabletGame.Play( "tap UI/ShopTabletWindow/packageGuis/itemTemplate[1]" );

			Assert.True( BuyPopupWindow.Instance.gameObject.activeInHierarchy );
			Assert.Equal( shop.InShopPackages[0].DisplayName, TabletGame.Text( "UI/BuyPopupWindow/descriptionText" ) );
		}
	}
}
