/*
 * Opens home through TabletGame, adds 20 gems and taps the dinner party tile. The focused
 * GuestInviteWindow shows at least one guest name, and every name shown is one of the service's
 * guests. The refresh button first opens a confirm popup without charging anything. Confirming
 * charges the price read from the button, and the invite window stays shown.
 */
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Tablet;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.UI
{
	[Collection( "Engine" )]
	public class TabletPartyTests
	{
		[Fact]
		public void HomesPartyTileInvitesAmongTheServicesGuestsAndRefreshingThemCostsGems()
		{
			IWindowService windows = TabletGame.Boot();
			var party = ServiceLocator.Instance.GetService<DinnerPartyService>();
			TabletGame.Open( WindowID.Main.Home );
			LocalPlayer.Instance.AddCurrency( CurrencyType.Hard, 20, "test", TrackLocation.TweakPanel );
			// The balance is read after the 20 are added, so it is the base for both checks below.
			int gems = LocalPlayer.Instance.HardCurrency.Value;

			TabletGame.Play( "tap UI/HomeTabletWindow/BlockDinnerParty" );

			var window = Assert.IsType<GuestInviteWindow>( windows.FocussedWindow );
			// Only Text components named nameText are taken, which leaves out other labels in the
			// guest options.
			string[] shown = window.transform.Find( "guestOptionGuis" ).GetComponentsInChildren<Text>().Where( text => text.name == "nameText" ).Select( text => text.text ).ToArray();
			Assert.NotEmpty( shown );
			Assert.All( shown, name => Assert.Contains( name, party.Guests.Select( guest => guest.Name ) ) );
			// The price is read before the tap, as printed on the button, and parsed later as a
			// whole number.
			string price = TabletGame.Text( "UI/GuestInviteWindow/refreshButton/instance/priceText" );

			TabletGame.Play( "tap UI/GuestInviteWindow/refreshButton/instance" );
			// It asks first: nothing is paid until the popup's confirm.
			Assert.Equal( gems, LocalPlayer.Instance.HardCurrency.Value );
			TabletGame.Play( "tap UI/PopupWindowService/confirmButton" );

			// If the player held 30 gems and the button read "10", for example, 20 remain.
			Assert.Equal( gems - int.Parse( price ), LocalPlayer.Instance.HardCurrency.Value );
			Assert.Equal( WindowState.Shown, window.State );
		}
	}
}
