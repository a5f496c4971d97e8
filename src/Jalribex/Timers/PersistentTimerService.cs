using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Timers
{
	/// <summary>
	/// Ticks, once a frame, every persistent timer that has listeners, so their change and
	/// completion events are raised; a timer is dropped after it has reported its end.
	/// </summary>
	public class PersistentTimerService : MonoBehaviour
	{
		private readonly List<PersistentTimer> timers = new List<PersistentTimer>();
		private readonly List<PersistentTimer> ticking = new List<PersistentTimer>();

		internal void Add( PersistentTimer timer )
		{
			if( !timers.Contains( timer ) )
			{
				timers.Add( timer );
			}
		}

		private void Update()
		{
			// Listeners may add or replace timers while the events run, so a copy is ticked.
			ticking.Clear();
			ticking.AddRange( timers );
			for( int i = 0; i < ticking.Count; i++ )
			{
				if( !ticking[i].Tick() )
				{
					timers.Remove( ticking[i] );
				}
			}
		}
	}
}
