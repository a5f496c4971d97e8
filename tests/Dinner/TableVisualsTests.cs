using System.Linq;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.TableVisuals.Themes;
using Pelsara.Jalribex.Tutorial;
using Jalribex.Tests.Start;
using Xunit;

namespace Jalribex.Tests.Dinner
{
	[Collection( "Engine" )]
	public class TableVisualsTests
	{
		/// <summary>The places of a category on the table that show an item's model.</summary>
		static int Shown( TableItemCategory category )
		{
			return TableVisualsController.Instance.GetVisualItemsFromCategory( category )
				.Count( v => v.GetComponentsInChildren<UnityEngine.Transform>().Length > 1 );
		}

		static PaymentResult Buy( Package package )
		{
			var result = PaymentResult.Pending;
			package.Buy( TrackLocation.TableScreen, ( paid, error ) => result = paid );
			return result;
		}

		[Fact]
		public void AThemesItemsAreBoughtAndPlacedAtTheOwnedSeats()
		{
			TestGame.Boot();
			var table = TableVisualsController.Instance;
			var player = LocalPlayer.Instance;

			// The player's table dressed with a theme's items: a chair, a plate... at each seat, one cloth. (Until the
			// tutorial has shown the seats, every seat is laid.)
			player.SetTableVisualsData( new TableVisualsData( TableTheme.Initial ) );
			table.Reset();
			Assert.Equal( 6, Shown( TableItemCategory.Chairs ) );
			Assert.Equal( 6, Shown( TableItemCategory.Plates ) );
			Assert.Equal( 1, Shown( TableItemCategory.TableCloths ) );
			Assert.True( table.IsTableDecorated() );

			// A chair bought in the shop and put on the table in its category's place.
			var brown = TableItem.Chairs.Brown;
			int soft = player.SoftCurrency.Value;
			Assert.True( brown.IsLocked );
			Assert.Equal( PaymentResult.Success, Buy( brown.ShopItem.SingleItemPackage ) );
			Assert.False( brown.IsLocked );
			Assert.Equal( soft - 150, player.SoftCurrency.Value );
			Assert.True( table.ReplaceItem( TableItemCategory.Chairs, brown ) );
			Assert.False( table.ReplaceItem( TableItemCategory.Chairs, brown ) );
			table.Populate( false );
			Assert.Equal( new[] { brown }, player.TableVisualsData.Items.Where( i => i.Category == TableItemCategory.Chairs ) );
			Assert.True( table.GetCurrentItemFromCategory( TableItemCategory.Chairs, out var chair ) );
			Assert.Same( brown, chair );

			// Once the tutorial is over only the owned seats are laid.
			TutorialSystem.Instance.SetPlayedTutorial( TutorialID.Values.Last() );
			table.Populate( false );
			int seats = player.Locks.TableSeatsOwnedCount;
			Assert.Equal( seats, Shown( TableItemCategory.Chairs ) );

			// One more seat bought (with a reward's coins): one more place is laid.
			new Pelsara.Jalribex.Rewards.SoftCurrencyReward( 1000 ).Obtain( "Test", TrackLocation.RewardScreen );
			Assert.Equal( PaymentResult.Success, Buy( player.Locks.GetNextTableSeatPackage() ) );
			table.Populate( false );
			Assert.Equal( seats + 1, player.Locks.TableSeatsOwnedCount );
			Assert.Equal( seats + 1, Shown( TableItemCategory.Chairs ) );
		}

		[Fact]
		public void APromotionSellsItsItemsForLessUntilItsTimerEnds()
		{
			TestGame.Boot();
			var promotion = new PromotionItem( SpilGames.Unity.Spil.GameData.Promotions.Single() );

			Assert.True( promotion.IsValid );
			Assert.Same( TableItem.Chairs.Elegance, promotion.FirstItem );
			Assert.Equal( 400, promotion.OldPrice );
			Assert.Equal( 250, promotion.Package.Price.CurrencyAmount );
			Assert.True( promotion.Timer.RemainingTimeAsSeconds > 0 );

			Assert.Equal( PaymentResult.Success, Buy( promotion.Package ) );
			Assert.False( TableItem.Chairs.Elegance.IsLocked );
			Assert.False( TableItem.Plates.Elegance.IsLocked );
			Assert.False( promotion.IsValid );

			// A promotion whose time is up is no longer offered.
			var ended = new PromotionItem( SpilGames.Unity.Spil.GameData.Promotions.Single() );
			Assert.Null( ended.FirstItem );
			promotion.Timer.SetRemainingTime( 0 );
			Assert.False( promotion.IsValid );
		}
	}
}
