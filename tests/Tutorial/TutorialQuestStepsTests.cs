using System.IO;
using Jalribex.Tests.Start;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Tutorial
{
	/// <summary>The tutorial's last steps played through the device's typed lines, from the step's own test start.</summary>
	[Collection( "Engine" )]
	public class TutorialQuestStepsTests
	{
		/// <summary>Steps 13 and 14: the quest board from the home tile, the rigged quest handed in.</summary>
		public const string QuestBoardAndReward =
			"frames 60\n" +
			"tap UI/HomeTabletWindow/BlockQuests\n" +
			"frames 150\n" +
			"tap UI/QuestsTabletWindow/selectedQuestView/completeQuestButton\n" +
			"frames 180\n";

		/// <summary>
		/// A new player's start with the running first step stopped and the kitchen shown (as TestGame.BootPastTutorial),
		/// then the step's own test start, the step the last one as its own start leaves it (the step is named after the boot, which loads the enums anew): the earlier steps played, it the last one.
		/// </summary>
		static void StartAt( System.Func<TutorialID> step )
		{
			TestGame.Boot();
			TutorialID id = step();
			TutorialID.Step1.Tutorial.Cancel();
			WindowID.Main.TutorialOutro.GetWindow().Close();
			WindowID.Main.Navigation.GetWindow().Open();
			EngineLoop.Frames( 3, Host.Scene.FrameTime );
			TutorialSystem.Instance.SetLastTutorialID( id );
			id.Tutorial.TestPlay();
		}

		static void Play( string lines, TextWriter output )
		{
			var device = new Host.Device( output );
			foreach( string line in lines.Split( '\n' ) ) device.Execute( line );
		}

		[Fact]
		public void TheRiggedApplePieQuestIsHandedInOnTheQuestBoardAndTheTutorialIsPlayedAndSaved()
		{
			StartAt( () => TutorialID.Step13 );
			var printed = new StringWriter();
			string[] lines = QuestBoardAndReward.Split( '\n' );
			Play( string.Join( "\n", lines, 0, 3 ), printed );

			// Step13 rigged the second quest (story 7, an apple pie, done) and handed over to Step14, which waits for the hand-in.
			var quests = Pelsara.Framework.Core.ServiceLocator.ServiceLocator.Instance.GetService<Pelsara.Jalribex.Gameplay.Quests.QuestService>().CurrentQuests;
			Assert.Equal( 7, quests[1].QuestID );
			Assert.True( quests[1].IsCompleted );
			Assert.True( TutorialID.Step13.Tutorial.HasPlayed );
			Assert.False( TutorialID.Step14.Tutorial.HasPlayed );
			Assert.False( TutorialSystem.Instance.HasPlayedTutorial() );

			Play( string.Join( "\n", lines, 3, lines.Length - 3 ), printed );
			Assert.True( TutorialID.Step14.Tutorial.HasPlayed );
			Assert.True( LocalPlayer.Instance.HasPlayedTutorial() );
			Assert.False( TutorialSystem.Instance.IsTutorialEnabled );
			Assert.DoesNotContain( "? ", printed.ToString() );
			Application.Quit();

			string restarted = HostProcess.Run( Application.persistentDataPath, "" );
			Assert.Contains( "Tutorial: off", restarted );
		}
	}
}
