/*
 * Tests buying utensils with coins in a game booted past the tutorial. A purchase the wallet can
 * cover takes the package price from the balance and marks the utensil owned. It also lets the
 * recipe that depends on it be made. A purchase it can't cover reports a failed payment and leaves
 * the balance unchanged. Each test collects the callback's results in a list, so the asserts also
 * check that the callback ran exactly once.
 */
using System.Collections.Generic;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Utensils;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	[Collection( "Engine" )]
	public class UtensilTests
	{
		[Fact]
		public void ARecipeNeedingAUtensilCanBeMadeOnceTheUtensilIsBoughtWithCoins()
		{
			Kitchen.BootPastTutorial();
			BuyableUtensil rollingPin = Recipe.ApplePie.DependsOnUtensil;
			int coins = Kitchen.Wallet.SoftCurrency.Value;
			Assert.True( Recipe.ApplePie.IsAvailable );
			// The recipe is available but can't be made while its utensil is still for sale.
			Assert.False( Recipe.ApplePie.CanBeMade );
			Assert.Equal( BuyableUtensil.State.Purchasable, rollingPin.CurrentState );

			var results = new List<PaymentResult>();
			rollingPin.Buy( ( result, error ) => results.Add( result ) );

			Assert.Equal( new[] { PaymentResult.Success }, results );
			// Expected balance: the coins read before buying, minus the single-item package price.
			Assert.Equal( coins - rollingPin.ShopItem.SingleItemPackage.Price.CurrencyAmount, Kitchen.Wallet.SoftCurrency.Value );
			Assert.True( rollingPin.IsOwned );
			Assert.Equal( BuyableUtensil.State.Owned, rollingPin.CurrentState );
			Assert.True( Recipe.ApplePie.CanBeMade );
		}

		[Fact]
		public void AUtensilCostingMoreThanThePlayersCoinsIsNotSold()
		{
			Kitchen.BootPastTutorial();
			BuyableUtensil.RollingPin1.Buy( null );
			// The balance is read after the rolling pin is bought, so the assert below checks the
			// knife costs more than what is left.
			int coins = Kitchen.Wallet.SoftCurrency.Value;
			BuyableUtensil knife = BuyableUtensil.ChefsKnife1;
			Assert.True( knife.ShopItem.SingleItemPackage.Price.CurrencyAmount > coins );

			var results = new List<PaymentResult>();
			knife.Buy( ( result, error ) => results.Add( result ) );

			Assert.Equal( new[] { PaymentResult.Failed }, results );
			Assert.False( knife.IsOwned );
			Assert.Equal( coins, Kitchen.Wallet.SoftCurrency.Value );
		}
	}
}
