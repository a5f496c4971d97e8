/*
 * Two tests drive DinnerPartySelectPopupWindow.Show for one dish slot, after booting past the
 * tutorial and loading a stored pizza through Keep. In the first, the choice popup is shown; its
 * inventory button hides it and brings up the inventory select popup. Selecting that popup's only
 * row hands the stored dish to the serve callback. In the second, another selection of the party
 * already holds the stored dish, so Show calls the cook callback at once and the choice popup is
 * never shown.
 */
using System.Collections.Generic;
using System.Linq;
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.UI.DinnerPartySelect;
using Pelsara.Jalribex.UI.DishInventory;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>A dinner party's dish: a stored one served, or one to cook.</summary>
	[Collection( "Engine" )]
	public class DinnerPartySelectTests
	{
		/// <summary>A dish kept from an earlier session, as the saved game state hands it to the service.</summary>
		static StoredDish Keep( DishInventoryService dishes, int score )
		{
			// The score's first argument is what the inventory row prints: 3000 passed in here
			// reads back as "3000" on the row.
			var saved = new StoredDishData { recipe = Recipe.PizzaMargherita, score = new RecipeScore( score, 0, 0, 0, 5000, new List<string>() ), masteryLevel = 1 };
			dishes.LoadFrom( new DishInventoryServiceData { storedDishes = new List<StoredDishData> { saved } } );
			// The dish returned is the last one the service lists after the load.
			return dishes.GetStoredDishes().Last();
		}

		[Fact]
		public void AStoredDishIsChosenFromTheInventoryForADishSlot()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			// Keep is called after the boot because it loads into the DishInventoryService that
			// the booted scene's ServiceLocator provides.
			StoredDish dish = Keep( ServiceLocator.Instance.GetService<DishInventoryService>(), 3000 );
			var slot = new DishSlot( DinnerPartyDishSlotItem.GetItem( 0 ) );
			var served = new List<SelectedRecipe>();
			int cooked = 0;
			// The popup is looked up by its object name under the scene's UI, so its Window state
			// can be read before and after each step.
			Transform choice = scene.UI.transform.Find( "DinnerPartySelect_DinnerPartySelectPopupWindow" );

			// The empty list means no stored dish is taken yet. The cook callback only counts
			// calls, and the serve callback checks that the slot handed back is this same slot
			// before recording the recipe.
			DinnerPartySelectPopupWindow.Instance.Show( slot, new List<SelectedRecipe>(), target => cooked++, ( target, recipe ) => { Assert.Same( slot, target ); served.Add( recipe ); } );
			Assert.Equal( WindowState.Shown, choice.GetComponent<Window>().State );

			PointerInput.Click( choice.Find( "selectInventoryButton" ).gameObject );
			// Ten frames let the choice popup leave the Shown state and the inventory popup reach
			// it.
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			Assert.NotEqual( WindowState.Shown, choice.GetComponent<Window>().State );
			Transform list = scene.UI.transform.Find( "DishInventory_InventorySelectPopupWindow" );
			Assert.Equal( WindowState.Shown, list.GetComponent<Window>().State );
			// Exactly one row is expected because Keep put one dish in the inventory.
			DishGUI row = Assert.Single( list.Find( "dishGUIs" ).GetComponentsInChildren<DishGUI>() );
			Assert.Equal( dish.Recipe.DisplayName, row.transform.Find( "Scored/title" ).GetComponent<Text>().text );
			Assert.Equal( "3000", row.transform.Find( "Scored/score" ).GetComponent<Text>().text );

			PointerInput.Click( row.gameObject );
			// The row is clicked to select it, and the select button's onClick is invoked
			// directly, so the serve callback runs with no frames in between.
			list.Find( "selectButton" ).GetComponent<Button>().onClick.Invoke();
			SelectedRecipe recipe = Assert.Single( served );
			Assert.Same( dish, recipe.DishStored );
			Assert.Same( dish.Recipe, recipe.Recipe );
			// Choosing a stored dish leaves the cook callback uncalled.
			Assert.Equal( 0, cooked );
		}

		[Fact]
		public void WithNoStoredDishLeftTheSlotIsCookedAtOnce()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			StoredDish dish = Keep( ServiceLocator.Instance.GetService<DishInventoryService>(), 3000 );
			var slot = new DishSlot( DinnerPartyDishSlotItem.GetItem( 0 ) );
			var cooked = new List<DishSlot>();

			// The one stored dish already fills another slot of the party.
			var taken = new List<SelectedRecipe> { new SelectedRecipe( dish.Recipe, Pelsara.Jalribex.PlayerData.IngredientBags.IngredientQualityType.Level1, RecipeCompletionStatus.Completed, dish ) };
			// Because taken already holds the inventory's only dish, none is left for this slot,
			// and Show passes the slot straight to cooked.Add.
			DinnerPartySelectPopupWindow.Instance.Show( slot, taken, cooked.Add );

			// The cook callback received this slot exactly once.
			Assert.Same( slot, Assert.Single( cooked ) );
			Assert.NotEqual( WindowState.Shown, scene.UI.transform.Find( "DinnerPartySelect_DinnerPartySelectPopupWindow" ).GetComponent<Window>().State );
		}
	}
}
