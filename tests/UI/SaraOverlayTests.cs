using Jalribex.Tests.Start;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>Sara's overlay and text box, as the new player's first tutorial step talks through them at the app's start.</summary>
	public class SaraOverlayTests
	{
		[Fact]
		public void SaraWelcomesTheNewPlayerAndATapSendsHerAway()
		{
			// After the intro card Sara slides in with her welcome in the middle text box; a tap anywhere sends her away
			// and the player's avatar is made next.
			string printed = HostProcess.Run( HostProcess.NewDataFolder(), "wait 5\nshow\ntap UI/Touch\nwait 2\nshow\nquit\n" );
			string[] shows = printed.Split( "tapped UI/Touch" );

			Assert.Contains( "UI/SaraUIOverlay/TextboxCenter/text: \"Welcome to your kitchen, ", shows[0] );
			Assert.Contains( "window TutorialOutro (Default), focussed", shows[0] );
			Assert.DoesNotContain( "UI/SaraUIOverlay/TextboxCenter", shows[1] );
			Assert.Contains( "window AvatarCreation (Default), focussed", shows[1] );
		}
	}
}
