/*
 * Checks the routine runner against a simulated engine loop. Each test resets the loop, starts a
 * routine from an iterator or a per-frame callback, and steps whole frames with a fixed delta. It
 * then checks the order in which the steps ran and which of the finished and ended events fired. A
 * routine can end by running out of steps, by an explicit Stop, or when the component that owns it
 * is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Routines;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Framework
{
	[Collection( "Engine" )]
	public class RoutineTests
	{
		private class Owner : MonoBehaviour
		{
		}

		private static IEnumerator Steps( List<string> log )
		{
			log.Add( "start" );
			yield return new WaitForSeconds( 0.5f );
			log.Add( "waited" );
			// The callback logs "frames" before "end", so it runs when the two-frame wait
			// completes and before the iterator resumes.
			yield return Routine.WaitForNumberOfFrames( 2, () => log.Add( "frames" ) );
			log.Add( "end" );
		}

		[Fact]
		public void RoutineRunsThroughItsWaitsToTheEndAndReportsFinished()
		{
			EngineLoop.Reset();
			var log = new List<string>();
			var routine = Routine.Start( Steps( log ) );
			routine.OnFinishedEvent += () => log.Add( "finished" );
			routine.OnEndedEvent += () => log.Add( "ended" );

			// The log already holds "start" right after Start, so the iterator's first step runs
			// inside the Start call.
			Assert.Equal( new[] { "start" }, log );
			// Four frames of 0.1 s make 0.4 s. That is short of the half-second wait, so nothing
			// past "start" has run.
			EngineLoop.Frames( 4, 0.1f );
			Assert.True( routine.Running );
			Assert.Equal( new[] { "start" }, log );

			// Six more frames bring the total to 1.0 s. That passes the 0.5 s wait and leaves
			// enough frames for the two-frame wait and the last step.
			EngineLoop.Frames( 6, 0.1f );

			Assert.Equal( new[] { "start", "waited", "frames", "end", "finished", "ended" }, log );
			Assert.True( routine.Ended );
			Assert.False( routine.Running );
		}

		[Fact]
		public void StoppedRoutineRunsNoFurtherAndEndsWithoutFinishing()
		{
			EngineLoop.Reset();
			int ticks = 0;
			var log = new List<string>();
			var routine = Routine.Update( () => ticks++ );
			routine.OnFinishedEvent += () => log.Add( "finished" );
			routine.OnEndedEvent += () => log.Add( "ended" );
			EngineLoop.Frames( 3, 0.1f );
			int ticksBeforeStop = ticks;

			routine.Stop();
			EngineLoop.Frames( 3, 0.1f );

			// The tick count is unchanged after Stop, so a stopped routine is not stepped again.
			Assert.Equal( ticksBeforeStop, ticks );
			// Only "ended" is logged, so stopping raises the ended event but not the finished
			// event.
			Assert.Equal( new[] { "ended" }, log );
			Assert.True( routine.Stopped );
			Assert.True( routine.Ended );
		}

		[Fact]
		public void RoutineOwnedByAnObjectStopsWhenTheObjectIsDestroyed()
		{
			EngineLoop.Reset();
			var owner = new GameObject( "Owner" ).AddComponent<Owner>();
			int ticks = 0;
			var routine = Routine.Start( Count( () => ticks++ ), owner );
			EngineLoop.Frames( 2, 0.1f );

			Object.Destroy( owner.gameObject );
			EngineLoop.Frames( 3, 0.1f );

			Assert.True( routine.Ended );
			// This is an upper bound, not an exact count. It shows only that ticking stopped
			// within a few frames of the destroy.
			Assert.True( ticks <= 4 );
		}

		/// <summary>
		/// The loop never ends on its own, so the routine can only end from outside, here by
		/// destroying its owner.
		/// </summary>
		private static IEnumerator Count( System.Action tick )
		{
			while( true )
			{
				tick();
				yield return null;
			}
		}
	}
}
