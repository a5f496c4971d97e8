using Jalribex.Tests.Start;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Tutorial
{
	/// <summary>The tutorial as a new player meets it on the booted game, and its saved state read by a restarted game.</summary>
	[Collection( "Engine" )]
	public class TutorialStateTests
	{
		static void Seconds( float seconds )
		{
			EngineLoop.Frames( Mathf.CeilToInt( seconds / Host.Scene.FrameTime ), Host.Scene.FrameTime );
		}

		/// <summary>Step1 on a new player's boot, played to its end by typed lines as the player does what each screen asks:
		/// the intro card, Sara's tap, the avatar made with a name, the intro continued.</summary>
		static void PlayStep1()
		{
			var device = new Host.Device( System.IO.TextWriter.Null );
			device.Play( "wait 5\ntap UI/Touch\nwait 2\ntype UI/AvatarCreationWindow/nameInput Alex\ntap UI/AvatarCreationWindow/doneButton\nwait 1\ntap UI/TutorialIntroWindow/continueButton\nwait 2" );
		}

		[Fact]
		public void ANewPlayersStep1WaitsForWhatItAsksThenIsPlayedAndStep2Starts()
		{
			TestGame.Boot();
			TutorialSystem system = TutorialSystem.Instance;
			Pelsara.Jalribex.Tutorial.Tutorial step1 = TutorialID.Step1.Tutorial;
			var device = new Host.Device( System.IO.TextWriter.Null );

			Assert.True( system.IsTutorialEnabled );
			Assert.Equal( TutorialID.Step1, system.GetLastTutorialID() );
			Assert.Equal( WindowState.Shown, WindowID.Main.TutorialOutro.GetWindow().State );
			// The intro card, then Sara's opening talk, which a tap ends.
			Seconds( 5f );
			device.Execute( "tap UI/Touch" );
			Seconds( 2f );
			IWindow avatarCreation = WindowID.Main.AvatarCreation.GetWindow();
			Assert.Equal( WindowState.Shown, avatarCreation.State );
			Assert.NotEqual( WindowState.Shown, WindowID.Main.TutorialOutro.GetWindow().State );
			Assert.False( LocalPlayer.Instance.HasAvatar );

			// Until the player has made the avatar, Step1 waits: a look of the chosen gender, another one, a name, done.
			Seconds( 10f );
			Assert.Equal( WindowState.Shown, avatarCreation.State );
			Assert.False( step1.HasPlayed );
			Assert.Equal( TutorialID.Step1, system.GetLastTutorialID() );
			foreach( string line in new[] { "tap UI/AvatarCreationWindow/maleButton", "tap UI/AvatarCreationWindow/randomButton",
				"type UI/AvatarCreationWindow/nameInput Alex Baker", "tap UI/AvatarCreationWindow/doneButton", "wait 1" } )
				device.Execute( line );
			Assert.True( LocalPlayer.Instance.HasAvatar );
			Assert.Equal( "Alex Baker", LocalPlayer.Instance.Name );
			Assert.Contains( "Alex Baker", PlayerPrefs.GetString( LocalPlayer.STORAGE_KEY ) );
			IWindow intro = WindowID.Main.TutorialIntro.GetWindow();
			Assert.Equal( WindowState.Shown, intro.State );
			Assert.False( step1.HasPlayed );

			device.Execute( "tap UI/TutorialIntroWindow/continueButton" );
			Seconds( 2f );
			Assert.True( step1.HasPlayed );
			Assert.False( TutorialID.Step2.Tutorial.HasPlayed );
			Assert.Equal( TutorialID.Step2, system.GetLastTutorialID() );
			Assert.True( system.IsTutorialEnabled );
			Assert.False( system.HasPlayedTutorial() );
		}

		[Fact]
		public void ARestartedGameResumesAtTheStepItSavedWithoutPlayingStep1Again()
		{
			TestGame.Boot();
			PlayStep1();
			Application.Quit();

			string restarted = HostProcess.Run( Application.persistentDataPath, "" );
			Assert.Contains( "a save of", restarted );
			Assert.Contains( "Tutorial: running, last step Step2", restarted );
			Assert.DoesNotContain( "window TutorialOutro", restarted );
		}

		[Fact]
		public void TheTutorialIsPlayedOnceStep12IsTheLastPlayedAndAFinishedOneIsSavedOnThePlayerForTheNextStart()
		{
			TestGame.Boot();
			TutorialSystem system = TutorialSystem.Instance;
			Assert.False( system.HasPlayedTutorial() );

			// Step 12 played, but a later step started after it: not done yet; done once step 12 is the last one.
			system.SetPlayedTutorial( TutorialID.Step12 );
			system.SetLastTutorialID( TutorialID.Step13 );
			Assert.False( system.HasPlayedTutorial() );
			system.SetLastTutorialID( TutorialID.Step12 );
			Assert.True( system.HasPlayedTutorial() );
			Assert.False( system.HasPlayedTutorial( TutorialID.Step13 ) );

			// The last step played: the whole tutorial is played on the player, every step with it.
			system.SetLastTutorialID( TutorialID.Step14 );
			system.SetPlayedTutorial( TutorialID.Step14 );
			Assert.True( system.HasPlayedTutorial() );
			Assert.True( system.HasPlayedTutorial( TutorialID.Step13 ) );
			Application.Quit();

			string restarted = HostProcess.Run( Application.persistentDataPath, "" );
			Assert.Contains( "Tutorial: off", restarted );
			Assert.DoesNotContain( "window TutorialOutro", restarted );
		}
	}
}
