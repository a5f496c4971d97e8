using System.IO;
using Jalribex.Tests.Start;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using Xunit;

namespace Jalribex.Tests.Tutorial
{
	/// <summary>The tutorial's Steps 7 to 10 (the table's glass set, the blog, the party result, the reward and the outro) played by typed lines.</summary>
	[Collection( "Engine" )]
	public class TutorialPartyStepsTests
	{
		/// <summary>The lines from Step7's start to Step11's, each step's part ending where the next starts.</summary>
		public static readonly string[][] Steps7To10 =
		{
			// Step7: the table, lit up, opens its customization on the glasses; the floral set, then use.
			new[] { "wait 3", "tap Game/Kitchen/ButtonTable", "wait 2", "tap UI/TableCustomizationWindow/categoryOptionsGUI/itemTemplate[3]", "wait 1",
				"tap UI/TableCustomizationWindow/buyButton", "wait 4" },
			// Step8: the tablet, lit up, opens on the blog's creation; its name typed, create. Step9 has no party result to show yet.
			new[] { "tap Game/Kitchen/Tablet", "wait 3", "type UI/BlogCreationWindow/nameInput Sam's Kitchen", "tap UI/BlogCreationWindow/createButton", "wait 3" },
			// Step10: no reward box yet; the outro card until continue.
			new[] { "tap UI/TutorialOutroWindow/continueButton", "wait 4" },
		};

		[Fact]
		public void Steps7To10ArePlayedByTypedLinesAndStep11Starts()
		{
			TestGame.Boot();
			// The new player's running Step1 stopped, as the game's replay stops a step, then Step7 tried out from its start.
			TutorialID.Step1.Tutorial.Cancel();
			TutorialID.Step7.Tutorial.TestPlay();
			var printed = new StringWriter();
			var device = new Host.Device( printed );

			foreach( string line in Steps7To10[0] ) device.Execute( line );
			Assert.True( TutorialID.Step7.Tutorial.HasPlayed );
			Assert.False( TutorialID.Step8.Tutorial.HasPlayed );

			foreach( string line in Steps7To10[1] ) device.Execute( line );
			Assert.True( TutorialID.Step8.Tutorial.HasPlayed );
			Assert.True( TutorialID.Step9.Tutorial.HasPlayed );
			Assert.Equal( "Sam's Kitchen", LocalPlayer.Instance.BlogName );
			Assert.False( TutorialID.Step10.Tutorial.HasPlayed );

			foreach( string line in Steps7To10[2] ) device.Execute( line );
			Assert.True( TutorialID.Step10.Tutorial.HasPlayed );
			Assert.Equal( TutorialID.Step11, TutorialSystem.Instance.GetLastTutorialID() );
			Assert.DoesNotContain( "? ", printed.ToString() );
		}
	}
}
