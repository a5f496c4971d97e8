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
	/// <summary>The dinner table's customization, opened from the kitchen's table.</summary>
	[Collection( "Engine" )]
	public class TableCustomizationTests
	{
		[Fact]
		public void TheKitchensTableOpensItsCustomizationWhereAPlateIsBoughtAndLaid()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			PointerInput.Click( EnvironmentButtonID.Table.Button.gameObject );
			EngineLoop.Frames( 30, Host.Scene.FrameTime );
			var window = Assert.IsType<TableCustomizationWindow>( windows.FocussedWindow );
			Transform screen = window.transform;

			// It opens on the promotions; a category's tile lists its items.
			Assert.True( screen.Find( "promotionsGUI" ).gameObject.activeSelf );
			var tiles = screen.Find( "availableCategoriesGUI" ).GetComponentsInChildren<TableItemCategoryGUI>();
			PointerInput.Click( tiles.First( tile => tile.Item == TableItemCategory.Plates ).gameObject );
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			var plates = screen.Find( "categoryOptionsGUI" ).GetComponentsInChildren<TableItemGUI>();
			Assert.Equal( new[] { "Scandinavian plates", "Elegance plates" }, plates.Select( row => row.transform.Find( "nameText" ).GetComponent<Text>().text ) );

			// An item not owned yet is laid on the table to try and offered at its price; bought, it is the player's.
			TableItemGUI scandinavian = plates[0];
			int coins = Kitchen.Wallet.SoftCurrency.Value;
			PointerInput.Click( scandinavian.gameObject );
			Assert.True( screen.Find( "buyButton" ).gameObject.activeSelf );
			Assert.Equal( "300", screen.Find( "itemPrice/priceText" ).GetComponent<Text>().text );
			screen.Find( "buyButton" ).GetComponent<Button>().onClick.Invoke();
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			Transform buy = scene.UI.transform.Find( "BuyPopupWindow" );
			Assert.Equal( WindowState.Shown, buy.GetComponent<Window>().State );
			buy.Find( "buyButton" ).GetComponent<Button>().onClick.Invoke();
			EngineLoop.Frames( 30, Host.Scene.FrameTime );
			Assert.True( scandinavian.Item.ShopItem.IsOwned );
			Assert.Equal( coins - 300, Kitchen.Wallet.SoftCurrency.Value );
			var table = LocationID.DinnerPartyLocationIDs.Visuals.Get<TableVisualsController>();
			Assert.Same( scandinavian.Item, table.GetActiveItemFromCategory( TableItemCategory.Plates ) );
		}
	}
}
