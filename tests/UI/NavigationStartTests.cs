/*
 * Boots past the tutorial and checks the types of the window ids, along with which windows are
 * shown at the start. Main.Navigation is a NormalWindowID and the very same object as
 * NormalWindowID.Navigation, while TabletHeader is a HUDWindowID. Navigation starts focused and
 * shown, while home and the tablet header are not shown. Opening home then hides navigation, and
 * CloseLast gives it the focus back.
 */
using Jalribex.Tests.Start;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Windows;
using Xunit;

namespace Jalribex.Tests.UI
{
	[Collection( "Engine" )]
	public class NavigationStartTests
	{
		[Fact]
		public void TheKitchenSectionIdsLoadAsNormalWindowIdsAndNavigationOpensOnStart()
		{
			TestGame.BootPastTutorial();
			var service = ServiceLocator.Instance.GetService<IWindowService>();
			IWindow navigation = service.GetWindow( WindowID.Main.Navigation );

			Assert.IsType<NormalWindowID>( WindowID.Main.Navigation );
			// Assert.Same requires both names to refer to one instance, not to two equal ones.
			Assert.Same( WindowID.Main.Navigation, NormalWindowID.Navigation );
			Assert.IsType<HUDWindowID>( WindowID.TabletHeader );
			Assert.IsType<NavigationWindow>( navigation );

			Assert.Same( navigation, service.FocussedWindow );
			Assert.Equal( WindowState.Shown, navigation.State );
			Assert.NotEqual( WindowState.Shown, service.GetWindow( WindowID.Main.Home ).State );
			// The tablet header does not open along with navigation.
			Assert.NotEqual( WindowState.Shown, service.GetWindow( WindowID.TabletHeader ).State );

			// Home opens over navigation in the same layer; going back shows navigation again.
			service.Open( WindowID.Main.Home );
			Assert.NotEqual( WindowState.Shown, navigation.State );
			service.CloseLast();
			// CloseLast closes home, the window opened last, and the focus returns to navigation.
			Assert.Same( navigation, service.FocussedWindow );
		}
	}
}
