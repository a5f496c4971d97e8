/*
 * Tests timers that count wall-clock time while running, paused and resumed, and across a save
 * through the user data service and a later load. Real sleeps move the clock, and engine frames
 * deliver the change and completion events. The booted game supplies the timer and user data
 * services.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserData;
using Pelsara.Jalribex.Timers;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Data
{
	[Collection( "Engine" )]
	public class PersistentTimerTests
	{
		private readonly IUserDataService userData;

		/// <summary>The booted game: its persistent timer service counts, its user data service saves.</summary>
		public PersistentTimerTests()
		{
			Jalribex.Tests.Start.TestGame.Boot();
			userData = ServiceLocator.Instance.GetService<IUserDataService>();
		}

		[Fact]
		public void TimerCountsRealTimeAndReportsItsEndOnce()
		{
			var timer = new PersistentTimer( TimeSpan.FromMilliseconds( 150 ) );
			int completed = 0, changes = 0;
			timer.OnCompletedEvent += t => completed++;
			timer.OnChangeValueEvent += t => changes++;

			EngineLoop.Frame( 0.02f );
			Assert.False( timer.IsFinished );
			// After one frame the 150 ms timer is still running, with only part of its time gone.
			Assert.InRange( timer.NormalizedTime, 0f, 0.99f );
			Assert.Equal( 0, completed );

			Thread.Sleep( 200 );
			// Sleeping past the 150 ms end and then running three frames raises completion once,
			// not once per frame.
			EngineLoop.Frames( 3, 0.02f );
			Assert.True( timer.IsFinished );
			Assert.Equal( 1f, timer.NormalizedTime );
			Assert.Equal( 0f, timer.RemainingTimeAsSeconds );
			Assert.Equal( 1, completed );
			Assert.True( changes >= 2 );
		}

		[Fact]
		public void PausedTimerHoldsItsTimeAndResumesWithItsEvent()
		{
			var timer = new PersistentTimer( TimeSpan.FromSeconds( 10 ), InitialTimerState.Paused );
			var resumed = new List<PersistentTimer>();
			timer.OnResumeEvent += resumed.Add;

			Thread.Sleep( 50 );
			// While the timer is paused, the sleep takes nothing off, so all 10 s remain.
			Assert.Equal( 10f, timer.RemainingTimeAsSeconds );
			Assert.Equal( 0f, timer.NormalizedTime );

			timer.Resume();
			Assert.Same( timer, Assert.Single( resumed ) );
			Thread.Sleep( 50 );
			// After resuming, 50 ms of sleep brings the remaining time under 9.97 s.
			Assert.InRange( timer.RemainingTimeAsSeconds, 9f, 9.97f );

			int completed = 0;
			timer.OnCompletedEvent += t => completed++;
			// Setting the remaining time to zero ends the timer, and its completion event comes on
			// the next frame.
			timer.SetRemainingTime( 0 );
			EngineLoop.Frame( 0.02f );
			Assert.Equal( 1, completed );
		}

		[Fact]
		public void SavedTimersKeepCountingWhileTheGameIsClosed()
		{
			userData.SetObject( "timers", new List<PersistentTimer> {
				new PersistentTimer( TimeSpan.FromSeconds( 60 ) ),
				new PersistentTimer( TimeSpan.FromSeconds( 30 ), InitialTimerState.Paused ),
				new PersistentTimer( TimeSpan.FromMilliseconds( 100 ) ),
			} );

			// A restart: the saved data is read again from the PlayerPrefs file.
			Thread.Sleep( 300 );
			Application.persistentDataPath = Application.persistentDataPath;
			var loaded = userData.GetObject<List<PersistentTimer>>( "timers" );

			Assert.Equal( 3, loaded.Count );
			Assert.False( loaded[0].IsPaused );
			// 300 ms passed while the game was closed, so the 60 s timer has at most 59.7 s left,
			// and its normalized time is about 0.3 / 60 = 0.005.
			Assert.InRange( loaded[0].RemainingTimeAsSeconds, 57f, 59.75f );
			Assert.InRange( loaded[0].NormalizedTime, 0.004f, 0.05f );
			Assert.True( loaded[1].IsPaused );
			// The paused timer loses nothing across the save and load.
			Assert.Equal( 30f, loaded[1].RemainingTimeAsSeconds );

			// The short one ended while the game was closed; a listener added after the load hears it.
			Assert.True( loaded[2].IsFinished );
			int completed = 0;
			// The listener is attached after the load, so completion must still be raised on the
			// next frame rather than during the load.
			loaded[2].OnCompletedEvent += t => completed++;
			EngineLoop.Frame( 0.02f );
			Assert.Equal( 1, completed );
		}
	}
}
