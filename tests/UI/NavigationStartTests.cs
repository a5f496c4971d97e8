using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.UI
{
	[Collection( "Engine" )]
	public class NavigationStartTests
	{
		[Fact]
		public void TheKitchenSectionIdsLoadAsNormalWindowIdsAndNavigationOpensOnStart()
		{
			var scene = new UIScene();
			Window navigation = scene.AddWindow<Window>( "Navigation", WindowID.Main.Navigation );
			Window home = scene.AddWindow<Window>( "Home", WindowID.Main.Home );
			Window header = scene.AddWindow<Window>( "TabletHeader", WindowID.TabletHeader, "HUD" );

			Assert.IsType<NormalWindowID>( WindowID.Main.Navigation );
			Assert.Same( WindowID.Main.Navigation, NormalWindowID.Navigation );
			Assert.IsType<HUDWindowID>( WindowID.TabletHeader );

			IWindowService service = scene.Start( NormalWindowID.Navigation );

			Assert.Same( navigation, service.FocussedWindow );
			Assert.True( navigation.gameObject.activeSelf );
			Assert.False( home.gameObject.activeSelf );
			Assert.False( header.gameObject.activeSelf );

			// Home opens over navigation in the same layer; going back shows navigation again.
			service.Open( WindowID.Main.Home );
			Assert.False( navigation.gameObject.activeSelf );
			service.CloseLast();
			Assert.Same( navigation, service.FocussedWindow );
		}
	}
}
