/*
 * Boots past the tutorial, clicks the table's environment button to open TableCustomizationWindow
 * and picks the plates category. It then takes a plate row other than the table's active plate and
 * makes that plate owned by obtaining its shop item. Selecting the row and invoking the buy button
 * makes it the table's active plate and hides the button.
 */
using System.Linq;
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.UI.TableCustomization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>Placing an owned table item through the table customization's own buttons.</summary>
	[Collection( "Engine" )]
	public class TablePlacingTests
	{
		[Fact]
		public void AnOwnedItemIsPlacedWithTheUseButton()
		{
			Kitchen.BootPastTutorial();
			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			PointerInput.Click( EnvironmentButtonID.Table.Button.gameObject );
			// Thirty frames let the customization window open and take the focus before it is
			// cast.
			EngineLoop.Frames( 30, Host.Scene.FrameTime );
			Transform screen = Assert.IsType<TableCustomizationWindow>( windows.FocussedWindow ).transform;
			var tiles = screen.Find( "availableCategoriesGUI" ).GetComponentsInChildren<TableItemCategoryGUI>();
			PointerInput.Click( tiles.First( tile => tile.Item == TableItemCategory.Plates ).gameObject );
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			// The table's visuals controller is read from the dinner party location, where placed
			// items are tracked per category.
			var table = LocationID.DinnerPartyLocationIDs.Visuals.Get<TableVisualsController>();
			// A row other than the active plate is chosen so that placing it changes the table.
			// First throws if the active plate is the only one listed.
			TableItemGUI plate = screen.Find( "categoryOptionsGUI" ).GetComponentsInChildren<TableItemGUI>().First( row => row.Item != table.GetActiveItemFromCategory( TableItemCategory.Plates ) );
			// The plate is obtained after the rows are built, so it is owned before it is
			// selected.
			plate.Item.ShopItem.Obtain( 1, "test", Pelsara.Jalribex.Backend.Daltavik.TrackLocation.TableScreen );

			PointerInput.Click( plate.gameObject );
			screen.Find( "buyButton" ).GetComponent<Button>().onClick.Invoke();
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			// The table's active plate is now the selected item.
			Assert.Same( plate.Item, table.GetActiveItemFromCategory( TableItemCategory.Plates ) );
			// Once the item is placed, the buy button is hidden.
			Assert.False( screen.Find( "buyButton" ).gameObject.activeSelf );
		}
	}
}
