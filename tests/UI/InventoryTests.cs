using System.Collections.Generic;
using System.Linq;
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Inventory;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>The dish inventory the game opens (UI/Inventory): the cooked dishes kept, and their sale.</summary>
	[Collection( "Engine" )]
	public class InventoryTests
	{
		/// <summary>A dish kept from an earlier session, as the saved game state hands it to the service.</summary>
		internal static StoredDish Keep( DishInventoryService dishes, int score )
		{
			var saved = new StoredDishData { recipe = Recipe.PizzaMargherita, score = new RecipeScore( score, 0, 0, 0, 5000, new List<string>() ), masteryLevel = 1 };
			dishes.LoadFrom( new DishInventoryServiceData { storedDishes = new List<StoredDishData> { saved } } );
			return dishes.GetStoredDishes().Last();
		}

		[Fact]
		public void TheKitchensStorageListsAStoredDishAndItsSellButtonPaysItsPrice()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			var dishes = ServiceLocator.Instance.GetService<DishInventoryService>();
			StoredDish dish = Keep( dishes, 3000 );
			Recipe recipe = dish.Recipe;

			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			PointerInput.Click( EnvironmentButtonID.Inventory.Button.gameObject );
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			Assert.IsType<InventoryWindow>( windows.FocussedWindow );

			Transform list = scene.UI.transform.Find( "InventoryWindow/Dishes/dishesGuis" );
			DishGUI row = list.GetComponentsInChildren<DishGUI>().First();
			Assert.Equal( recipe.DisplayName, row.transform.Find( "Full/title" ).GetComponent<Text>().text );
			Assert.Equal( string.Format( "{0} / {1}", dishes.UnlockedDishCount, dishes.MaxDishCount ),
				( (Component)windows.GetWindow( WindowID.TabletHeaderInventory ) ).transform.Find( "slotsAmount/slotsAmount" ).GetComponent<Text>().text );

			PointerInput.Click( row.gameObject );
			Transform view = scene.UI.transform.Find( "InventoryWindow/Dishes/selectedView" );
			Assert.True( view.gameObject.activeSelf );
			Assert.Equal( dish.SellPrice.ToString(), view.Find( "price" ).GetComponent<Text>().text );

			int coins = LocalPlayer.Instance.SoftCurrency.Value;
			view.Find( "sellDishButton" ).GetComponent<Button>().onClick.Invoke();
			Assert.Empty( dishes.GetStoredDishes() );
			Assert.Equal( coins + dish.SellPrice, LocalPlayer.Instance.SoftCurrency.Value );
			// The storage is shown again with the slot empty.
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			Assert.True( list.GetComponentsInChildren<DishGUI>().First().transform.Find( "Empty" ).gameObject.activeSelf );
		}

		[Fact]
		public void TheStoragesUtensilsTabShowsEachUtensilInItsStateWithTheShopsPrice()
		{
			Kitchen.BootPastTutorial();
			ServiceLocator.Instance.GetService<IWindowService>().Open( WindowID.Main.Inventory );
			EngineLoop.Frames( 10, Host.Scene.FrameTime );

			new Host.Device( System.IO.TextWriter.Null ).Execute( "tap UI/InventoryWindow/UtensilsButton" );
			EngineLoop.Frames( 10, Host.Scene.FrameTime );

			var rows = Host.SceneBuilder.Find( "UI/InventoryWindow/Utensils/utensilGuis" ).GetComponentsInChildren<InventoryUtensilGUI>();
			Assert.Equal( Pelsara.Jalribex.Gameplay.Utensils.Utensil.BuyableUtensils.Values.Count, rows.Length );
			// The rolling pin is for sale at the player's level, at its shop price; the others wait for a level.
			Transform pin = rows.Single( row => row.transform.Find( "Purchasable" ).gameObject.activeSelf ).transform;
			Assert.Equal( "NOLOC:BuyableUtensilsRollingPin", pin.Find( "Purchasable/title" ).GetComponent<Text>().text );
			Assert.Equal( "300", pin.Find( "Purchasable/price/priceText" ).GetComponent<Text>().text );
			Assert.All( rows.Where( row => row.transform != pin ), row => Assert.True( row.transform.Find( "Locked" ).gameObject.activeSelf ) );
		}
	}
}
