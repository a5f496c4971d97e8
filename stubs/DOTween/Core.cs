// Replacement for DOTween (DG.Tweening.Core, DG.Tweening.Plugins.Options): getter/setter delegates, TweenerCore (a tween of one value) and its options slot.
using System;

namespace DG.Tweening.Plugins.Options
{
	/// <summary>The options slot of TweenerCore; the files set no option.</summary>
	public struct NoOptions { }
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>( T pNewValue );

	/// <summary>Tweens a value read by getter and written by setter, from its value at start to endValue.</summary>
	public abstract class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
	{
		public T2 startValue;
		public T2 endValue;
		public TPlugOptions plugOptions;
		public DOGetter<T1> getter;
		public DOSetter<T1> setter;
	}

	/// <summary>
	/// The one value tweener: at start it reads the value (relative: endValue is added to it); each step writes
	/// evaluate(start, end, eased fraction), the fraction going past 1 on later Incremental loops.
	/// </summary>
	internal sealed class ValueTweener<T> : TweenerCore<T, T, Plugins.Options.NoOptions>
	{
		private readonly Func<T, T, float, T> evaluate;
		private readonly Func<T, T, T> add;
		private readonly Func<T, T, T> onStartup;

		internal ValueTweener( DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> evaluate, Func<T, T, T> add, Func<T, T, T> onStartup = null )
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.evaluate = evaluate;
			this.add = add;
			this.onStartup = onStartup;
		}

		internal override void Startup()
		{
			startValue = getter();
			if( isRelative && add != null )
				endValue = add( startValue, endValue );
			isRelative = false;
			if( onStartup != null )
				endValue = onStartup( startValue, endValue );
		}

		/// <summary>From(): the target jumps to the end value now and tweens back to where it was.</summary>
		internal override void MakeFrom()
		{
			T current = getter();
			T from = isRelative && add != null ? add( current, endValue ) : endValue;
			isRelative = false;
			endValue = current;
			setter( from );
		}

		internal override void Apply( float loopPosition, int loopIndex, bool fireCallbacks )
		{
			float eased = Eased( loopPosition );
			setter( evaluate( startValue, endValue, loopType == LoopType.Incremental ? eased + loopIndex : eased ) );
		}
	}
}
