using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Pelsara.Jalribex.Timers
{
	/// <summary>
	/// Ticks, once a frame, every persistent timer that has listeners, so their change and
	/// completion events are raised; a timer is dropped after it has reported its end. The timers
	/// are held weakly: one that its holder has replaced (the blog's coin timer) goes with its
	/// listeners, and before a timer reports its end the dropped ones are collected, so a replaced
	/// timer never reports it.
	/// </summary>
	public class PersistentTimerService : MonoBehaviour
	{
		private readonly List<WeakReference<PersistentTimer>> timers = new List<WeakReference<PersistentTimer>>();
		private readonly List<PersistentTimer> ticking = new List<PersistentTimer>();

		internal void Add( PersistentTimer timer )
		{
			if( IndexOf( timer ) < 0 )
			{
				timers.Add( new WeakReference<PersistentTimer>( timer ) );
			}
		}

		private void Update()
		{
			if( AnyHeldTimerEnds() )
			{
				GC.Collect();
			}

			// Listeners may add or replace timers while the events run, so a copy is ticked; the
			// collected ones leave the list.
			for( int i = 0; i < timers.Count; )
			{
				PersistentTimer timer;
				if( timers[i].TryGetTarget( out timer ) )
				{
					ticking.Add( timer );
					i++;
				}
				else
				{
					timers.RemoveAt( i );
				}
			}
			for( int i = 0; i < ticking.Count; i++ )
			{
				if( !ticking[i].Tick() )
				{
					timers.RemoveAt( IndexOf( ticking[i] ) );
				}
			}
			// The copy holds none of them till the next frame.
			ticking.Clear();
		}

		private int IndexOf( PersistentTimer timer )
		{
			PersistentTimer held;
			return timers.FindIndex( reference => reference.TryGetTarget( out held ) && held == timer );
		}

		// Apart from Update, so that no timer it looks at stays held through the collection.
		[MethodImpl( MethodImplOptions.NoInlining )]
		private bool AnyHeldTimerEnds()
		{
			PersistentTimer timer;
			return timers.Exists( reference => reference.TryGetTarget( out timer ) && timer.IsFinished );
		}
	}
}
