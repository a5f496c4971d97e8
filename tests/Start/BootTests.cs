/*
 * Boots the test game and checks that the UI root's window manager and touch controller are the
 * registered services and that each scene window is set up.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Touch;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Jalribex.Tests.Start
{
	[Collection( "Engine" )]
	public class BootTests
	{
		static Host.Scene Boot()
		{
			return TestGame.Boot();
		}

		[Fact]
		public void TheBootWakesTheUIRootWithItsWindowsAndPublishesTheWindowAndTouchServices()
		{
			Host.Scene scene = Boot();

			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			Assert.NotNull( windows );
			Assert.Same( scene.UI.GetComponent<WindowManager>(), windows );
			Assert.Same( scene.Camera.GetComponent<Camera>(), windows.UICamera );
			// Each window of the scene is known to the window service, with its layer asset loaded.
			foreach( Window window in scene.UI.GetComponentsInChildren<Window>( true ) )
			{
				Assert.NotNull( window.Layer );
				// Windows without an ID are not looked up, only checked for a layer.
				if( window.ID != null ) Assert.Same( window, windows.GetWindow( window.ID ) );
			}
			Assert.Same( scene.UI.GetComponentInChildren<TouchController>(), ServiceLocator.Instance.GetService<TouchController>() );
			// Neither component type may appear among the scene's missing entries, matched by full
			// type name at the end.
			Assert.DoesNotContain( scene.Missing, m => m.EndsWith( typeof( WindowManager ).FullName ) || m.EndsWith( typeof( TouchController ).FullName ) );
		}
	}
}
