using System.IO;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using Jalribex.Tests.Start;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>The started game past its tutorial, as TutorialSystem marks it (every step played, the running first step stopped).</summary>
	internal static class TabletGame
	{
		public static IWindowService Boot()
		{
			TestGame.BootPastTutorial();
			return ServiceLocator.Instance.GetService<IWindowService>();
		}

		/// <summary>A typed device line (tap PATH...), then a second for the tablet's loading to end.</summary>
		public static void Play( string line )
		{
			new Host.Device( TextWriter.Null ).Execute( line );
			EngineLoop.RunFor( 1f, Host.Scene.FrameTime );
		}

		public static IWindow Open( WindowID id )
		{
			IWindow window = ServiceLocator.Instance.GetService<IWindowService>().Open( id );
			EngineLoop.RunFor( 1f, Host.Scene.FrameTime );
			return window;
		}

		public static string Text( string path )
		{
			return Host.SceneBuilder.Find( path ).GetComponent<Text>().text;
		}
	}

	[Collection( "Engine" )]
	public class TabletHomeTests
	{
		[Fact]
		public void TheKitchensTabletOpensHomeWithThePlayersCurrenciesAndATileOpensItsScreen()
		{
			IWindowService windows = TabletGame.Boot();
			LocalPlayer.Instance.AddCurrency( CurrencyType.Soft, 25, "test", TrackLocation.TweakPanel );
			int coins = LocalPlayer.Instance.SoftCurrency.Value;

			TabletGame.Play( "tap Game/Kitchen/Tablet" );

			Assert.Equal( WindowID.Main.Home, windows.FocussedWindow.ID );
			Assert.Equal( WindowState.Shown, WindowID.TabletHeader.GetWindow().State );
			Assert.Equal( coins.ToString(), TabletGame.Text( "UI/TabletHeaderWindow/currenciesGUI/instance/softCurrencyGUI/text" ) );
			Assert.Equal( "lvl. " + ( LocalPlayer.Instance.Level.Value + 1 ), TabletGame.Text( "UI/TabletHeaderWindow/localPlayerGUI/instance/levelText" ) );

			TabletGame.Play( "tap UI/HomeTabletWindow/BlockAchievements" );
			Assert.Equal( WindowID.Main.Achievements, windows.FocussedWindow.ID );
			// The header's back button goes back to home, its close button then back to the kitchen.
			TabletGame.Play( "tap UI/TabletHeaderWindow/backButton" );
			Assert.Equal( WindowID.Main.Home, windows.FocussedWindow.ID );
			TabletGame.Play( "tap UI/TabletHeaderWindow/closeButton" );
			Assert.Equal( WindowID.Main.Navigation, windows.FocussedWindow.ID );
		}
	}
}
