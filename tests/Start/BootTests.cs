using System.IO;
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
				if( window.ID != null ) Assert.Same( window, windows.GetWindow( window.ID ) );
			}
			Assert.Same( scene.UI.GetComponentInChildren<TouchController>(), ServiceLocator.Instance.GetService<TouchController>() );
			Assert.DoesNotContain( scene.Missing, m => m.EndsWith( typeof( WindowManager ).FullName ) || m.EndsWith( typeof( TouchController ).FullName ) );
		}

		[Fact]
		public void TypedLinesReachTheTouchControllerAndLetTimePass()
		{
			Boot();
			var touch = ServiceLocator.Instance.GetService<TouchController>();
			int downs = 0;
			SwipeDirection swiped = SwipeDirection.None;
			touch.OnTouchDownEvent += data => downs++;
			touch.OnSwipeLeftRightEvent += ( data, direction ) => swiped = direction;
			var printed = new StringWriter();
			var device = new Host.Device( printed );

			Assert.True( device.Execute( "tap UI/Touch" ) );
			Assert.Equal( 1, downs );
			Assert.Equal( SwipeDirection.None, swiped );
			Assert.Equal( 0, touch.TouchCount );

			device.Execute( "swipe UI/Touch left" );
			Assert.Equal( SwipeDirection.Left, swiped );

			float before = Time.time;
			device.Execute( "wait 2" );
			Assert.Equal( 2f, Time.time - before, 2 );

			device.Execute( "tap UI/Nowhere" );
			Assert.Contains( "no active object at UI/Nowhere", printed.ToString() );
			Assert.False( device.Execute( "quit" ) );
		}
	}
}
