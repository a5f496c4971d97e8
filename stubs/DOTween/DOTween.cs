// Replacement for DOTween (DG.Tweening): the DOTween entry (defaults, To, Sequence, Kill and IsTweening by target or id) and the chained settings.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static Ease defaultEaseType = Ease.OutQuad;
		public static bool defaultAutoKill = true;

		public static Sequence Sequence() { return new Sequence(); }

		/// <summary>Tweens a float read by getter and written by setter to endValue.</summary>
		public static Tweener To( DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration )
		{
			return new ValueTweener<float>( getter, setter, endValue, duration, Mathf.LerpUnclamped, ( a, b ) => a + b );
		}

		/// <summary>A virtual tween: calls setter with a float running from startValue to endValue.</summary>
		public static Tweener To( DOSetter<float> setter, float startValue, float endValue, float duration )
		{
			float value = startValue;
			return To( () => value, x => { value = x; setter( x ); }, endValue, duration );
		}

		/// <summary>Kills the running tweens whose target or id is targetOrId (completing them first with complete); returns how many.</summary>
		public static int Kill( object targetOrId, bool complete = false )
		{
			int count = 0;
			foreach( Tween t in TweenManager.Active() )
			{
				if( t.active && Matches( t, targetOrId ) )
				{
					t.Kill( complete );
					count++;
				}
			}
			return count;
		}

		/// <summary>Completes the running tweens whose target or id is targetOrId; returns how many.</summary>
		public static int Complete( object targetOrId )
		{
			int count = 0;
			foreach( Tween t in TweenManager.Active() )
			{
				if( t.active && Matches( t, targetOrId ) && !t.Infinite )
				{
					t.Complete();
					count++;
				}
			}
			return count;
		}

		/// <summary>Whether a running, playing tween has this target or id.</summary>
		public static bool IsTweening( object targetOrId )
		{
			foreach( Tween t in TweenManager.Active() )
				if( t.active && t.isPlaying && Matches( t, targetOrId ) ) return true;
			return false;
		}

		private static bool Matches( Tween t, object targetOrId )
		{
			return targetOrId != null && ( Equals( t.target, targetOrId ) || Equals( t.id, targetOrId ) );
		}
	}

	/// <summary>The chained settings and callbacks; each returns the tween it was called on.</summary>
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>( this T t, Ease ease ) where T : Tween
		{
			if( t is Tweener tweener ) { tweener.easeType = ease; tweener.easeCurve = null; }
			return t;
		}

		/// <summary>Eases by the curve: its value at the elapsed fraction (0..1) is the eased fraction.</summary>
		public static T SetEase<T>( this T t, AnimationCurve animCurve ) where T : Tween
		{
			if( t is Tweener tweener ) tweener.easeCurve = animCurve;
			return t;
		}

		/// <summary>With overshoot: how far a Back ease goes past its ends.</summary>
		public static T SetEase<T>( this T t, Ease ease, float overshoot ) where T : Tween
		{
			if( t is Tweener tweener ) { tweener.easeType = ease; tweener.easeOvershoot = overshoot; tweener.easeCurve = null; }
			return t;
		}

		/// <summary>Waits this many seconds before the tween starts (and before OnStart).</summary>
		public static T SetDelay<T>( this T t, float delay ) where T : Tween
		{
			if( !t.started ) t.delay = delay;
			return t;
		}

		/// <summary>Runs the tween loops times (-1: forever), each loop as loopType says.</summary>
		public static T SetLoops<T>( this T t, int loops, LoopType loopType = LoopType.Restart ) where T : Tween
		{
			if( t.started ) return t;
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}

		/// <summary>True: the tween runs on unscaled time, ignoring Time.timeScale.</summary>
		public static T SetUpdate<T>( this T t, bool isIndependentUpdate ) where T : Tween
		{
			t.unscaledTime = isIndependentUpdate;
			return t;
		}

		/// <summary>False: the tween stays alive at its end, for Restart or Rewind.</summary>
		public static T SetAutoKill<T>( this T t, bool autoKillOnCompletion = true ) where T : Tween
		{
			t.autoKill = autoKillOnCompletion;
			return t;
		}

		public static T SetTarget<T>( this T t, object target ) where T : Tween
		{
			t.target = target;
			return t;
		}

		public static T SetId<T>( this T t, object id ) where T : Tween
		{
			t.id = id;
			return t;
		}

		/// <summary>Turns the tween around: the target jumps to the end value now and tweens back to its current value.</summary>
		public static T From<T>( this T t ) where T : Tweener
		{
			if( !t.started ) t.MakeFrom();
			return t;
		}

		/// <summary>Plays a paused tween (OnPlay fires again on its next step).</summary>
		public static T Play<T>( this T t ) where T : Tween { t.DoPlay(); return t; }

		public static T Pause<T>( this T t ) where T : Tween { t.isPlaying = false; return t; }

		public static T OnStart<T>( this T t, TweenCallback action ) where T : Tween { t.onStart = action; return t; }
		public static T OnPlay<T>( this T t, TweenCallback action ) where T : Tween { t.onPlay = action; return t; }
		public static T OnComplete<T>( this T t, TweenCallback action ) where T : Tween { t.onComplete = action; return t; }
		public static T OnKill<T>( this T t, TweenCallback action ) where T : Tween { t.onKill = action; return t; }

		/// <summary>Waits (in a coroutine) until the tween completes or is killed.</summary>
		public static CustomYieldInstruction WaitForCompletion( this Tween t )
		{
			return new WaitUntil( () => !t.active || t.isComplete );
		}
	}
}
