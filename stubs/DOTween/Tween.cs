// Replacement for DOTween (DG.Tweening): Tween, the timeline every tween and sequence runs on (delay, loops, callbacks, kill, complete).
using System;

namespace DG.Tweening
{
	/// <summary>
	/// A running tween. Its position runs from 0 to duration x loops (the delay waits before it); each frame the manager
	/// steps it, which applies the value at that position and fires, in order, OnStart (first step after the delay),
	/// OnPlay (each time it starts playing), OnComplete (the end), and OnKill when it dies (on its own end unless
	/// SetAutoKill(false), or by Kill).
	/// </summary>
	public abstract class Tween
	{
		internal object id;
		internal object target;
		internal float delay;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal bool autoKill = DOTween.defaultAutoKill;
		internal bool isRelative;
		internal bool unscaledTime;
		internal TweenCallback onStart, onPlay, onComplete, onKill;
		internal Sequence sequenceParent;

		internal bool active = true;
		internal bool isPlaying = true;
		internal bool started;
		internal bool playFired;
		internal bool isComplete;
		internal float delayElapsed;
		internal float position;

		protected Tween() { TweenManager.Add( this ); }

		internal bool Infinite => loops < 0;
		internal float FullDuration => Infinite ? float.PositiveInfinity : duration * loops;

		/// <summary>Captures what the tween starts from; called once, when the tween first runs.</summary>
		internal abstract void Startup();

		/// <summary>Applies the state at loopPosition (0..duration, already mirrored for backward yoyo loops) of loop loopIndex.</summary>
		internal abstract void Apply( float loopPosition, int loopIndex, bool fireCallbacks );

		/// <summary>A frame's step on the tween's own clock (root tweens only).</summary>
		internal void Step( float deltaTime )
		{
			if( !active || !isPlaying )
				return;
			if( delayElapsed < delay )
			{
				delayElapsed += deltaTime;
				if( delayElapsed < delay )
					return;
				deltaTime = delayElapsed - delay;
				delayElapsed = delay;
			}
			Goto( position + deltaTime, true );
		}

		internal void EnsureStarted( bool fireCallbacks )
		{
			if( started )
				return;
			started = true;
			Startup();
			if( fireCallbacks )
				onStart?.Invoke();
		}

		/// <summary>Moves to a position on the timeline, applying the value and firing the callbacks passed on the way.</summary>
		internal void Goto( float newPosition, bool fireCallbacks )
		{
			if( !active )
				return;
			EnsureStarted( fireCallbacks );
			if( fireCallbacks && !playFired && isPlaying )
			{
				playFired = true;
				onPlay?.Invoke();
				if( !active )
					return;
			}
			float full = FullDuration;
			newPosition = Math.Max( 0f, Math.Min( newPosition, full ) );
			int loopIndex;
			float loopPosition;
			if( duration <= 0f )
			{
				loopIndex = Infinite ? 0 : loops - 1;
				loopPosition = 0f;
				newPosition = Infinite ? 0f : full;
			}
			else
			{
				loopIndex = (int)( newPosition / duration );
				loopPosition = newPosition - loopIndex * duration;
				if( !Infinite && loopIndex >= loops )
				{
					loopIndex = loops - 1;
					loopPosition = duration;
				}
			}
			bool reachedEnd = !Infinite && newPosition >= full;
			if( !reachedEnd )
				isComplete = false;
			position = newPosition;

			bool backwards = loopType == LoopType.Yoyo && loopIndex % 2 == 1;
			Apply( backwards ? duration - loopPosition : loopPosition, loopIndex, fireCallbacks );
			if( fireCallbacks && reachedEnd && !isComplete && active )
			{
				isComplete = true;
				onComplete?.Invoke();
				if( autoKill && sequenceParent == null )
					Kill();
			}
		}

		/// <summary>Stops the tween for good: no further callbacks but OnKill. With complete, first jumps to the end.</summary>
		public void Kill( bool complete = false )
		{
			if( !active || sequenceParent != null )
				return;
			if( complete )
				Complete();
			if( !active )
				return;
			Deactivate();
			TweenManager.Remove( this );
			onKill?.Invoke();
		}

		/// <summary>Marks the tween dead (a sequence its nested tweens too, which die with it without callbacks).</summary>
		internal virtual void Deactivate()
		{
			active = false;
			isPlaying = false;
		}

		/// <summary>Jumps to the end (no effect with infinite loops), firing OnComplete once.</summary>
		public void Complete()
		{
			if( !active || sequenceParent != null || Infinite )
				return;
			delayElapsed = delay;
			// As DOTween's Complete(): a sequence's own inserted callbacks are skipped on the jump.
			var sequence = this as Sequence;
			if( sequence != null ) sequence.skipInternalCallbacks = true;
			try { Goto( FullDuration, true ); }
			finally { if( sequence != null ) sequence.skipInternalCallbacks = false; }
		}

		internal void DoPlay()
		{
			if( !active || isPlaying )
				return;
			isPlaying = true;
			playFired = false;
		}

		/// <summary>Back to the start, delay included, and playing.</summary>
		public void Restart()
		{
			if( !active )
				return;
			Rewind();
			DoPlay();
		}

		/// <summary>Back to the start values, delay included, and paused.</summary>
		public void Rewind()
		{
			if( !active )
				return;
			if( started )
				Goto( 0f, false );
			isComplete = false;
			delayElapsed = 0f;
			isPlaying = false;
			playFired = false;
		}

		public bool IsActive() { return active; }
		public bool IsPlaying() { return active && isPlaying; }
		public bool IsComplete() { return active && isComplete; }
	}

	/// <summary>A tween that moves one value.</summary>
	public abstract class Tweener : Tween
	{
		internal Ease easeType = DOTween.defaultEaseType;
		internal float easeOvershoot = EaseCurves.DefaultOvershoot;
		internal UnityEngine.AnimationCurve easeCurve;

		/// <summary>The eased fraction at position of duration: by the curve given to SetEase, else by the ease.</summary>
		internal float Eased( float position )
		{
			float t = duration > 0f ? position / duration : 1f;
			return easeCurve != null ? easeCurve.Evaluate( t ) : EaseCurves.Evaluate( easeType, t, easeOvershoot );
		}

		/// <summary>From(): sends the target to the end value now and makes its current value the end.</summary>
		internal abstract void MakeFrom();
	}
}
