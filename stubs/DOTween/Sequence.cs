// Replacement for DOTween (DG.Tweening): Sequence, a timeline of tweens, callbacks and intervals run in time order.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	/// <summary>
	/// Holds tweens and callbacks at time positions. Append puts the next one at the end, Join at the start of the
	/// last one added, Insert at a given time, Prepend before everything. A nested tween starts (captures its start
	/// value) when the sequence reaches it; its own delay offsets it.
	/// </summary>
	public sealed class Sequence : Tween
	{
		private sealed class Entry
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
			public bool fired;
			public float lastLocal = -1f;
		}

		private readonly List<Entry> entries = new List<Entry>();
		private float lastAddedAt;
		private int currentLoop = -1;
		private float lastRunTime;
		internal bool skipInternalCallbacks;

		internal Sequence() { }

		public Sequence Append( Tween t ) { return Insert( duration, t ); }
		public Sequence Join( Tween t ) { return Insert( lastAddedAt, t ); }

		public Sequence Insert( float atPosition, Tween t )
		{
			if( t == null || !t.active || t.sequenceParent != null )
				return this;
			TweenManager.Remove( t );
			t.sequenceParent = this;
			t.isPlaying = true;
			if( t.loops < 0 )
				t.loops = 1;
			Add( new Entry { at = atPosition, tween = t } );
			duration = Math.Max( duration, atPosition + t.delay + t.FullDuration );
			return this;
		}

		public Sequence Prepend( Tween t )
		{
			if( t == null || !t.active || t.sequenceParent != null )
				return this;
			Shift( t.delay + ( t.loops < 0 ? t.duration : t.FullDuration ) );
			return Insert( 0f, t );
		}

		public Sequence AppendCallback( TweenCallback callback ) { return InsertCallback( duration, callback ); }

		public Sequence InsertCallback( float atPosition, TweenCallback callback )
		{
			Add( new Entry { at = atPosition, callback = callback } );
			duration = Math.Max( duration, atPosition );
			return this;
		}

		public Sequence AppendInterval( float interval )
		{
			lastAddedAt = duration;
			duration += interval;
			return this;
		}

		public Sequence PrependInterval( float interval )
		{
			Shift( interval );
			lastAddedAt = 0f;
			return this;
		}

		private void Add( Entry entry )
		{
			int i = entries.Count;
			while( i > 0 && entries[i - 1].at > entry.at )
				i--;
			entries.Insert( i, entry );
			lastAddedAt = entry.at;
		}

		private void Shift( float by )
		{
			foreach( Entry e in entries )
				e.at += by;
			duration += by;
		}

		internal override void Startup() { }

		internal override void Deactivate()
		{
			base.Deactivate();
			foreach( Entry e in entries )
				e.tween?.Deactivate();
		}

		internal override void Apply( float loopPosition, int loopIndex, bool fireCallbacks )
		{
			if( loopIndex != currentLoop )
			{
				if( currentLoop >= 0 && loopIndex > currentLoop )
				{
					// Finish the loop that ended, then set every nested tween back for the next one.
					bool wasBackwards = loopType == LoopType.Yoyo && currentLoop % 2 == 1;
					Run( wasBackwards ? 0f : duration, fireCallbacks );
					if( loopType != LoopType.Yoyo )
						Run( 0f, false );
				}
				foreach( Entry e in entries )
					e.fired = false;
				currentLoop = loopIndex;
			}
			Run( loopPosition, fireCallbacks );
		}

		/// <summary>Brings every entry to sequence time t: in time order when going forwards, in reverse when going back.</summary>
		private void Run( float t, bool fireCallbacks )
		{
			bool backwards = t < lastRunTime;
			lastRunTime = t;
			for( int n = 0; n < entries.Count && active; n++ )
			{
				Entry e = entries[backwards ? entries.Count - 1 - n : n];
				if( e.callback != null )
				{
					bool reached = backwards ? t <= e.at : t >= e.at;
					if( reached && !e.fired && fireCallbacks )
					{
						e.fired = true;
						if( !skipInternalCallbacks )
							e.callback();
					}
					continue;
				}
				float local = Math.Max( 0f, t - e.at - e.tween.delay );
				if( local == e.lastLocal || ( !e.tween.started && ( t < e.at + e.tween.delay || !fireCallbacks ) ) )
					continue;
				e.lastLocal = local;
				e.tween.Goto( local, fireCallbacks );
			}
		}
	}
}
