using System;
using System.Collections;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Jalribex.Timers
{
	/// <summary>
	/// Countdown on the real clock (UTC): a running timer keeps its end time, so it goes on
	/// counting while the game is closed and after a reload of the saved data. A paused timer keeps
	/// its remaining time instead. IsFinished and the times are read from the clock at any moment;
	/// the events are raised by the PersistentTimerService, which ticks every timer that has
	/// listeners: OnChangeValueEvent each frame while it runs, OnCompletedEvent once when it ends.
	/// </summary>
	[Serializable]
	public class PersistentTimer
	{
		private static ServiceReference<PersistentTimerService> timerService;

		/// <summary>
		/// Times are kept as ticks (100 ns), which every serializer stores exactly.
		/// </summary>
		[SerializeField]
		private long durationTicks;

		/// <summary>
		/// When the timer ends, as UTC ticks; read while running.
		/// </summary>
		[SerializeField]
		private long endTimeTicks;

		/// <summary>
		/// Time left, in ticks; read while paused.
		/// </summary>
		[SerializeField]
		private long pausedRemainingTicks;

		[SerializeField]
		private bool isPaused;

		[NonSerialized]
		private bool hasDispatchedCompleted;

		[NonSerialized]
		private bool isTicked;

		[NonSerialized]
		private Action<PersistentTimer> onCompletedEvent;
		[NonSerialized]
		private Action<PersistentTimer> onChangeValueEvent;
		[NonSerialized]
		private Action<PersistentTimer> onResumeEvent;

		private PersistentTimer()
		{
		}

		/// <summary>
		/// A zero or negative duration gives a timer that is finished from the start.
		/// </summary>
		public PersistentTimer( TimeSpan duration, InitialTimerState initialState = InitialTimerState.Running )
		{
			durationTicks = duration.Ticks;
			endTimeTicks = DateTime.UtcNow.Ticks + duration.Ticks;
			pausedRemainingTicks = duration.Ticks;
			isPaused = initialState == InitialTimerState.Paused;
		}

		public event Action<PersistentTimer> OnCompletedEvent
		{
			add { onCompletedEvent += value; StartTicking(); }
			remove { onCompletedEvent -= value; }
		}

		public event Action<PersistentTimer> OnChangeValueEvent
		{
			add { onChangeValueEvent += value; StartTicking(); }
			remove { onChangeValueEvent -= value; }
		}

		public event Action<PersistentTimer> OnResumeEvent
		{
			add { onResumeEvent += value; }
			remove { onResumeEvent -= value; }
		}

		private TimeSpan Duration
		{
			get { return new TimeSpan( durationTicks ); }
		}

		/// <summary>
		/// Never below zero.
		/// </summary>
		private TimeSpan RemainingTime
		{
			get
			{
				long remaining = isPaused ? pausedRemainingTicks : endTimeTicks - DateTime.UtcNow.Ticks;
				return remaining > 0 ? new TimeSpan( remaining ) : TimeSpan.Zero;
			}
		}

		public float RemainingTimeAsSeconds
		{
			get { return (float)RemainingTime.TotalSeconds; }
		}

		/// <summary>
		/// Duration less the remaining time, so at most the duration.
		/// </summary>
		public TimeSpan ElapsedTime
		{
			get
			{
				TimeSpan elapsed = Duration - RemainingTime;
				return elapsed > TimeSpan.Zero ? elapsed : TimeSpan.Zero;
			}
		}

		/// <summary>
		/// Progress from 0 at the start to 1 at the end.
		/// </summary>
		public float NormalizedTime
		{
			get
			{
				if( durationTicks <= 0 )
				{
					return 1f;
				}
				return Mathf.Clamp01( (float)( (double)ElapsedTime.Ticks / durationTicks ) );
			}
		}

		/// <summary>
		/// When the timer ends (or ended), on the local clock; a paused timer ends its remaining time from now.
		/// </summary>
		public DateTime EndTime
		{
			get { return isPaused ? DateTime.Now + RemainingTime : new DateTime( endTimeTicks, DateTimeKind.Utc ).ToLocalTime(); }
		}

		public bool IsFinished
		{
			get { return RemainingTime <= TimeSpan.Zero; }
		}

		public bool IsPaused
		{
			get { return isPaused; }
		}

		public void Pause()
		{
			if( isPaused )
			{
				return;
			}
			pausedRemainingTicks = RemainingTime.Ticks;
			isPaused = true;
		}

		public void Resume()
		{
			if( !isPaused )
			{
				return;
			}
			endTimeTicks = DateTime.UtcNow.Ticks + pausedRemainingTicks;
			isPaused = false;

			if( onResumeEvent != null )
			{
				onResumeEvent( this );
			}
		}

		/// <summary>
		/// Moves the end so that the given number of seconds is left; the duration stays, so
		/// NormalizedTime follows. Zero finishes the timer on the next tick.
		/// </summary>
		public void SetRemainingTime( double seconds )
		{
			long remaining = TimeSpan.FromSeconds( seconds ).Ticks;
			pausedRemainingTicks = remaining;
			endTimeTicks = DateTime.UtcNow.Ticks + remaining;

			if( remaining > 0 )
			{
				hasDispatchedCompleted = false;
				if( onCompletedEvent != null || onChangeValueEvent != null )
				{
					StartTicking();
				}
			}
		}

		/// <summary>
		/// Waits, a frame at a time, until the timer is finished.
		/// </summary>
		public IEnumerator WaitForCompletion()
		{
			while( !IsFinished )
			{
				yield return null;
			}
		}

		/// <summary>
		/// Called by the service each frame; returns false once the timer has ended and reported it
		/// (and no listener started it again), after which the service drops it.
		/// </summary>
		internal bool Tick()
		{
			if( hasDispatchedCompleted )
			{
				isTicked = false;
				return false;
			}

			bool finished = IsFinished;
			if( !isPaused || finished )
			{
				if( onChangeValueEvent != null )
				{
					onChangeValueEvent( this );
				}
			}

			if( !finished )
			{
				return true;
			}

			hasDispatchedCompleted = true;
			isTicked = false;
			if( onCompletedEvent != null )
			{
				onCompletedEvent( this );
			}
			return isTicked;
		}

		private void StartTicking()
		{
			if( isTicked || hasDispatchedCompleted )
			{
				return;
			}
			isTicked = true;

			timerService.WaitForInstance( service => service.Add( this ) );
		}
	}
}
