/*
 * Checks the dish inventory in a game booted past the tutorial. FinishRecipe builds a recipe
 * controller with a chosen score and dispatches the completed-recipe event, so dishes arrive
 * without any minigames being played. The first test fills the three unlocked slots, then adds a
 * fourth dish. That brings up the full-inventory popup, whose sell button removes the dish and
 * pays its price in soft currency. The second test buys the next slot with hard currency so four
 * dishes fit without the popup.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	[Collection( "Engine" )]
	public class DishInventoryTests
	{
		/// <summary>A recipe finished with its score, as the RecipeService reports it done.</summary>
		internal static void FinishRecipe( float score )
		{
			var controller = new RecipeController();
			// A new Guid makes each controller's id distinct. The three bonuses are zero against a
			// maximum of 1000, so the stored dish's total equals the given score.
			controller.LoadData( new RecipeControllerData { id = System.Guid.NewGuid().ToString(), recipe = Recipe.PizzaMargherita, score = new RecipeScore( score, 0f, 0f, 0f, 1000f, new List<string>() ) } );
			Events.Recipes.OnCompleted.Dispatch( controller );
		}

		[Fact]
		public void FinishedDishesFillTheFreeSlotsAndOneTooManyMustBeSold()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			var inventory = ServiceLocator.Instance.GetService<DishInventoryService>();
			var popup = scene.UI.transform.Find( "InventoryFullPopupWindow" ).GetComponent<Window>();
			int coins = Kitchen.Wallet.SoftCurrency.Value;

			FinishRecipe( 400f );
			FinishRecipe( 500f );
			FinishRecipe( 600f );
			Assert.Equal( 3, inventory.UnlockedDishCount );
			Assert.Equal( new[] { 400, 500, 600 }, inventory.GetStoredDishes().ConvertAll( dish => dish.TotalScore ) );
			StoredDish first = inventory.GetStoredDishes()[0];
			Assert.Same( Recipe.PizzaMargherita, first.Recipe );
			// A stored dish keeps the recipe it was made from and reports its slot as Full.
			Assert.Equal( StoredDish.Slot.Full, first.CurrentState );
			Assert.NotEqual( WindowState.Shown, popup.State );

			// A fourth dish exceeds the three unlocked slots. The popup shows only after some
			// frames have run.
			FinishRecipe( 700f );
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			Assert.Equal( WindowState.Shown, popup.State );
			int price = inventory.GetStoredDishes()[3].SellPrice;
			// The price is the score times the player's multiplier, truncated to int. For example,
			// a multiplier of 0.5 gives (int)(700 * 0.5) = 350.
			Assert.Equal( (int)( 700 * LocalPlayer.Instance.ScoreToSellPriceMultiplier ), price );
			Assert.Equal( price.ToString(), popup.transform.Find( "sellPrice" ).GetComponent<Text>().text );

			popup.transform.Find( "sellButton" ).GetComponent<Button>().onClick.Invoke();
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			// Selling removes only the overflowing dish, leaves the first three in order and adds
			// exactly the price to the coins.
			Assert.Equal( new[] { 400, 500, 600 }, inventory.GetStoredDishes().ConvertAll( dish => dish.TotalScore ) );
			Assert.Equal( coins + price, Kitchen.Wallet.SoftCurrency.Value );
			Assert.Equal( WindowState.Hidden, popup.State );
		}

		[Fact]
		public void ADishSlotBoughtWithGemsMakesRoomForOneMoreDish()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			var inventory = ServiceLocator.Instance.GetService<DishInventoryService>();
			var popup = scene.UI.transform.Find( "InventoryFullPopupWindow" ).GetComponent<Window>();
			int gems = Kitchen.Wallet.HardCurrency.Value;
			Assert.Equal( 3, inventory.UnlockedDishCount );

			Package slot = LocalPlayer.Instance.Locks.GetNextInventoryDishSlotPackage();
			// The package id ends in 3 while three slots are unlocked. After the purchase it ends
			// in 4.
			Assert.Equal( "inventorydishslot_3", slot.ID );
			var results = new List<PaymentResult>();
			slot.Buy( TrackLocation.BuyInventoryDishSlotPopUp, ( result, error ) => results.Add( result ) );

			// The result is in the list right after Buy, so the purchase callback runs within the
			// call here.
			Assert.Equal( new[] { PaymentResult.Success }, results );
			Assert.Equal( gems - slot.Price.CurrencyAmount, Kitchen.Wallet.HardCurrency.Value );
			Assert.Equal( 4, inventory.UnlockedDishCount );
			Assert.Equal( "inventorydishslot_4", LocalPlayer.Instance.Locks.GetNextInventoryDishSlotPackage().ID );
			// Four dishes now fit the four unlocked slots, so the full popup does not appear.
			for( int i = 0; i < 4; i++ ) FinishRecipe( 500f );
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			Assert.Equal( 4, inventory.GetStoredDishes().Count );
			Assert.NotEqual( WindowState.Shown, popup.State );
		}
	}
}
