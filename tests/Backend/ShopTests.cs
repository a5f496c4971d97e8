/*
 * Tests buying through the shop against a started backend that the class fixture shares: gem and
 * coin bundles, the gem-to-coin conversion with its discount thresholds, the promotion offer, and
 * an in-app purchase that stays unpaid. The fixture is built once per class, so balances carry
 * over from test to test. For that reason each test reads the current balance first and asserts on
 * differences from it.
 */
using System.Linq;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.PackageEntries;
using Pelsara.Jalribex.Backend.IAP;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Backend
{
	[Collection( "Engine" )]
	public class ShopTests : IClassFixture<BackendScene>
	{
		private readonly BackendScene scene;

		public ShopTests( BackendScene scene )
		{
			this.scene = scene;
		}

		private Package BundleOf( string itemName )
		{
			// The item is looked up by name first, then the shop returns the package holding only
			// that item.
			return scene.Shop.GetPackageContainingSingleItem( scene.Inventory.GetItemByName( itemName ) );
		}

		[Fact]
		public void SpendingMoreGemsThanTheBalanceIsRefusedAndGivesNothing()
		{
			Package slot = BundleOf( "inventorydishslot_5" );
			int gems = scene.Inventory.GetCurrency( CurrencyType.Hard );
			// The test needs the slot to cost more gems than the player holds; with enough gems it
			// stops here instead of buying.
			Assert.True( slot.Price.CurrencyAmount > gems );
			PaymentResult result = PaymentResult.Pending;

			// No frame runs before the result is checked, so the test expects a gem-priced Buy to
			// call back before it returns.
			slot.Buy( TrackLocation.Shop, ( r, error ) => result = r );

			Assert.Equal( PaymentResult.Failed, result );
			Assert.Equal( gems, scene.Inventory.GetCurrency( CurrencyType.Hard ) );
			Assert.Equal( 0, scene.Inventory.GetItemOwnedCount( "inventorydishslot_5" ) );
		}

		[Fact]
		public void ABundleBoughtWithCoinsTakesItsPriceAndGivesItsItem()
		{
			Package seat = BundleOf( "tableseat_0" );
			Assert.Equal( CurrencyType.Soft, seat.Price.CurrencyType );
			Assert.Equal( 250, seat.Price.CurrencyAmount );
			int coins = scene.Inventory.GetCurrency( CurrencyType.Soft );
			PaymentResult result = PaymentResult.Pending;

			// Coins are taken and the item is given within the call, again with no frame in
			// between.
			seat.Buy( TrackLocation.Shop, ( r, error ) => result = r );

			Assert.Equal( PaymentResult.Success, result );
			Assert.Equal( coins - 250, scene.Inventory.GetCurrency( CurrencyType.Soft ) );
			Assert.Equal( 1, scene.Inventory.GetItemOwnedCount( "tableseat_0" ) );
			Assert.True( scene.Inventory.GetItemByName( "tableseat_0" ).IsOwned );
		}

		[Fact]
		public void CoinsBoughtWithGemsCostFewerGemsPastEachThresholdRoundedUp()
		{
			// 10 coins a gem; 10% off from 500 coins, 20% off from 2000.
			Assert.Equal( 2, Inventory.GetHardCurrencyNeededToConvertTo( 15 ).CurrencyAmount );
			// At 10 coins a gem, 15 coins is 1.5 gems rounded up to 2. 500 coins is 50 gems less
			// 10%, giving 45, and 2000 coins is 200 gems less 20%, giving 160.
			Assert.Equal( 45, Inventory.GetHardCurrencyNeededToConvertTo( 500 ).CurrencyAmount );
			Assert.Equal( 160, Inventory.GetHardCurrencyNeededToConvertTo( 2000 ).CurrencyAmount );
			Assert.Equal( CurrencyType.Hard, Inventory.GetHardCurrencyNeededToConvertTo( 100 ).CurrencyType );

			int gems = scene.Inventory.GetCurrency( CurrencyType.Hard );
			int coins = scene.Inventory.GetCurrency( CurrencyType.Soft );
			PaymentResult result = PaymentResult.Pending;
			// Unlike a bundle purchase, the conversion finishes over frames, so two frames run
			// before the result is read. 100 coins is below the first threshold and costs the full
			// 10 gems.
			scene.Inventory.ConvertHardToSoftCurrency( 100, ( r, error ) => result = r );
			EngineLoop.Frames( 2, 0.1f );

			Assert.Equal( PaymentResult.Success, result );
			Assert.Equal( gems - 10, scene.Inventory.GetCurrency( CurrencyType.Hard ) );
			Assert.Equal( coins + 100, scene.Inventory.GetCurrency( CurrencyType.Soft ) );
			// The SoftCurrency value must agree with GetCurrency after the conversion.
			Assert.Equal( coins + 100, scene.Inventory.SoftCurrency.Value );
		}

		[Fact]
		public void TheRunningPromotionMakesTheStarterTheMainOfferWithItsPromotedGems()
		{
			Package starter = scene.Shop.MainPromotionPackage;
			Assert.Equal( "jalribex.starter", starter.ID );
			Assert.Equal( PackageType.Starter, starter.Type );
			Assert.True( starter.HasPromotion );
			Assert.Equal( "50", starter.PromotionLabel );
			Assert.Equal( PriceType.InAppPurchase, starter.Price.Type );
			Assert.Equal( "USD 2.99", starter.Price.DisplayPrice );
			// Takes the single hard-currency entry among the starter's currency entries; Single
			// throws if there is none or more than one.
			var gems = starter.Entries.OfType<CurrencyPackageEntry>().Single( e => e.CurrencyType == CurrencyType.Hard ).Amount;
			Assert.Equal( 200f, gems.CurrentAmount );
			Assert.Equal( 2f, gems.PromotionFraction );

			// The other real-money packages follow, grouped by type; bundles priced in coins or gems are not listed.
			Assert.Equal( new[] { "jalribex.gems.small", "jalribex.coins.small" }, scene.Shop.InShopPackages.Select( p => p.ID ) );
		}

		[Fact]
		public void AnInAppPurchaseIsLeftUnpaidAndGivesNothingAndARestoreFindsNothing()
		{
			Package starter = scene.Shop.MainPromotionPackage;
			int gems = scene.Inventory.GetCurrency( CurrencyType.Hard );
			int coins = scene.Inventory.GetCurrency( CurrencyType.Soft );
			PaymentResult result = PaymentResult.Pending;

			// The purchase is left unpaid, so after one frame the result is Failed, neither
			// balance moves and the package still shows in the shop.
			starter.Buy( TrackLocation.Shop, ( r, error ) => result = r );
			EngineLoop.Frame( 0.1f );

			Assert.Equal( PaymentResult.Failed, result );
			Assert.Equal( gems, scene.Inventory.GetCurrency( CurrencyType.Hard ) );
			Assert.Equal( coins, scene.Inventory.GetCurrency( CurrencyType.Soft ) );
			Assert.False( scene.Iap.HasPaidPrice( starter.Price ) );
			Assert.True( starter.ShowInShop );

			bool? restored = null;
			int restoredCount = -1;
			// The restore still reports success, but with a count of zero, because nothing was
			// paid with real money.
			scene.Shop.RestorePurchases( ( success, count ) => { restored = success; restoredCount = count; } );
			Assert.True( restored );
			Assert.Equal( 0, restoredCount );
		}
	}
}
