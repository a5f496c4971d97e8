using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.UI.Tablet;
using Xunit;

namespace Jalribex.Tests.Start
{
	/// <summary>A job played from the start with the device's typed lines, as the README's example session plays it.</summary>
	[Collection( "Engine" )]
	public class JobTests
	{
		/// <summary>The README's example: from the kitchen's storage, an empty dish slot, Italian, Pizza Margherita, a level 2 ingredient bag bought and picked.</summary>
		public const string ChooseARecipeAndBuyItsBag =
			"tap Game/Kitchen/ButtonInventory\n" +
			"frames 30\n" +
			"tap UI/InventoryWindow/Dishes/dishesGuis/itemTemplate[1]/Empty\n" +
			"frames 30\n" +
			"tap UI/CuisinesSelectionWindow/cuisineGuis/itemTemplate[1]\n" +
			"frames 30\n" +
			"tap UI/RecipesSelectionWindow/recipeGuis/itemTemplate[1]\n" +
			"frames 30\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]/buyButton\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]/packageShopGUI/priceButton\n" +
			"tap UI/BuyPopupWindow/buyButton\n" +
			"frames 30\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]/toggle\n" +
			"frames 30\n" +
			"show\n";

		[Fact]
		public void FromTheKitchenTheStorageLeadsToARecipeToCookAndItsBagIsBoughtAndPicked()
		{
			TestGame.BootPastTutorial();
			var inventory = ServiceLocator.Instance.GetService<SpilService>().Inventory;
			int coins = inventory.SoftCurrency.Value;
			int bags = LocalPlayer.Instance.IngredientBags[IngredientQualityType.Level2].OwnedCount;

			var printed = new StringWriter();
			var device = new Host.Device( printed );
			foreach( string line in ChooseARecipeAndBuyItsBag.Split( '\n' ) ) device.Execute( line );

			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			Assert.Same( Recipe.PizzaMargherita, Assert.IsAssignableFrom<IRecipeWindow>( windows.FocussedWindow ).Recipe );
			Assert.Equal( bags + 1, LocalPlayer.Instance.IngredientBags[IngredientQualityType.Level2].OwnedCount );
			Assert.True( inventory.SoftCurrency.Value < coins, "the bag was paid for with coins" );
			Assert.Contains( "window RecipeDetails (Default), focussed", printed.ToString() );
			Assert.Contains( "itemTemplate[2]/countText: \"" + ( bags + 1 ) + "\"", printed.ToString() );
			Assert.DoesNotContain( "? ", printed.ToString() );
		}
	}
}
