using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Pelsara.Framework.UserData;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Tutorial
{
	/// <summary>
	/// A tutorial step as the game's steps are: it registers with the tutorial system on Awake and
	/// its routine waits for what it asks (here a flag the test sets) before it ends.
	/// </summary>
	public class WaitingStep : Pelsara.Jalribex.Tutorial.Tutorial
	{
		public TutorialID StepID;
		public bool Asked;
		public int Started;

		public override TutorialID ID { get { return StepID; } }

		protected override void RegisterHooks()
		{
		}

		protected override IEnumerator PlayEnumerator()
		{
			Started++;
			while( !Asked )
			{
				yield return null;
			}
		}
	}

	[Collection( "Engine" )]
	public class TutorialStateTests
	{
		private static void NewPlayer()
		{
			// The saved player as a new one loads it: nothing played yet (its constructor needs the
			// progression service, which these tests don't start).
			var player = (LocalPlayer)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject( typeof( LocalPlayer ) );
			typeof( LocalPlayer ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, player );
		}

		private static WaitingStep Step( TutorialID id )
		{
			var go = new GameObject( id.Name );
			go.SetActive( false );
			var step = go.AddComponent<WaitingStep>();
			step.StepID = id;
			go.SetActive( true );
			return step;
		}

		private static TutorialSystem NewSystem()
		{
			EngineLoop.Reset();
			typeof( Pelsara.Jalribex.General.SingletonBehaviour<TutorialSystem> ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			return new GameObject( "TutorialSystem" ).AddComponent<TutorialSystem>();
		}

		[Fact]
		public void TheFirstStepsRunInOrderAndAPlayedStepIsSavedSoARestartDoesNotRunItAgain()
		{
			NewPlayer();
			TutorialSystem system = NewSystem();
			WaitingStep step1 = Step( TutorialID.Step1 );
			WaitingStep step2 = Step( TutorialID.Step2 );
			step1.OnComplete += step2.Play;
			Assert.Same( step1, system.GetTutorialByID( TutorialID.Step1 ) );

			// A new player's first start: nothing played, the first step runs and waits.
			Assert.False( system.HasPlayedTutorial() );
			Assert.False( step1.HasPlayed );
			step1.Play();
			for( int i = 0; i < 5; i++ ) EngineLoop.Frame( 0.02f );
			Assert.Equal( 1, step1.Started );
			Assert.Equal( 0, step2.Started );
			Assert.False( step1.HasPlayed );
			Assert.True( system.IsTutorialEnabled );
			Assert.Equal( TutorialID.Step1, system.GetLastTutorialID() );

			// What it asked for happens: it is marked played and the next step starts.
			step1.Asked = true;
			for( int i = 0; i < 5; i++ ) EngineLoop.Frame( 0.02f );
			Assert.True( step1.HasPlayed );
			Assert.Equal( 1, step2.Started );
			Assert.False( step2.HasPlayed );
			Assert.Equal( TutorialID.Step2, system.GetLastTutorialID() );
			Assert.False( system.HasPlayedTutorial() );

			// Saved as the game state saves it, and read back after a restart.
			string dataPath = Path.Combine( Path.GetTempPath(), "jalribex-tutorial-tests", Guid.NewGuid().ToString( "N" ) );
			Application.persistentDataPath = dataPath;
			var userData = new GameObject( "UserData" ).AddComponent<PlayerPrefsUserDataService>();
			var state = new GameStateData();
			system.SaveTo( ref state.tutorialService );
			userData.SetObject( GameStateService.STORAGE_KEY, state );

			TutorialSystem restarted = NewSystem();
			userData = new GameObject( "UserData" ).AddComponent<PlayerPrefsUserDataService>();
			GameStateData loaded = null;
			userData.GetObject( GameStateService.STORAGE_KEY, ref loaded );
			restarted.LoadFrom( loaded.tutorialService );
			WaitingStep again1 = Step( TutorialID.Step1 );
			WaitingStep again2 = Step( TutorialID.Step2 );

			Assert.True( restarted.HasPlayedTutorial( TutorialID.Step1 ) );
			Assert.False( restarted.HasPlayedTutorial( TutorialID.Step2 ) );
			Assert.Equal( TutorialID.Step2, restarted.GetLastTutorialID() );
			again1.Play();
			again2.Play();
			for( int i = 0; i < 3; i++ ) EngineLoop.Frame( 0.02f );
			Assert.Equal( 0, again1.Started );
			Assert.Equal( 1, again2.Started );
			Directory.Delete( dataPath, true );
		}

		[Fact]
		public void TheWholeTutorialCountsAsPlayedFromThePlayersFlagOrStep12LastPlayed()
		{
			NewPlayer();
			TutorialSystem system = NewSystem();
			Assert.False( system.HasPlayedTutorial() );

			// Step 12 played, but a later step started after it: not done yet.
			system.SetPlayedTutorial( TutorialID.Step12 );
			system.SetLastTutorialID( TutorialID.Step13 );
			Assert.False( system.HasPlayedTutorial() );
			system.SetLastTutorialID( TutorialID.Step12 );
			Assert.True( system.HasPlayedTutorial() );

			// A player who finished the tutorial on an earlier start has every step played.
			NewPlayer();
			system = NewSystem();
			typeof( LocalPlayer ).GetField( "hasPlayedAllTutorials", BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( LocalPlayer.Instance, true );
			Assert.True( system.HasPlayedTutorial() );
			Assert.True( system.HasPlayedTutorial( TutorialID.Step1 ) );
			WaitingStep step1 = Step( TutorialID.Step1 );
			step1.Play();
			EngineLoop.Frame( 0.02f );
			Assert.Equal( 0, step1.Started );
		}
	}
}
