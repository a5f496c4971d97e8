using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>Sara's overlay, as the tablet's challenges screen brings her in.</summary>
	[Collection( "Engine" )]
	public class SaraOverlayTests
	{
		[Fact]
		public void SaraSlidesInBesideTheChallengesAndLeavesWithThem()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			Transform overlay = scene.UI.transform.Find( "SaraUIOverlay" );
			Transform sara = overlay.Find( "saraRoot" );
			Assert.False( sara.gameObject.activeSelf );

			// Once the screen has loaded Sara slides in from the right and points at it, with no text.
			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			windows.Open( WindowID.Main.Challenges );
			EngineLoop.RunFor( 2f, Host.Scene.FrameTime );
			Assert.True( sara.gameObject.activeSelf );
			Assert.True( overlay.Find( "camera" ).gameObject.activeSelf );
			Assert.Equal( overlay.Find( "Right/saraInsideScreenPosition" ).position, sara.position );
			Assert.False( overlay.Find( "TextboxRight" ).gameObject.activeSelf );

			// Closing the screen takes her away at once.
			windows.Close( WindowID.Main.Challenges );
			Assert.False( sara.gameObject.activeSelf );
			Assert.False( overlay.Find( "camera" ).gameObject.activeSelf );
		}
	}
}
