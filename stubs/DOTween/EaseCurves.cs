// Replacement for DOTween (DG.Tweening): the easing functions, from elapsed fraction to eased fraction.
using System;

namespace DG.Tweening
{
	internal static class EaseCurves
	{
		internal const float DefaultOvershoot = 1.70158f;
		private const float HalfPi = (float)( Math.PI / 2 );

		/// <summary>overshoot: how far the Back eases go past their ends (the elastic ones keep their amplitude).</summary>
		public static float Evaluate( Ease ease, float t, float overshoot = DefaultOvershoot )
		{
			switch( ease )
			{
				case Ease.Linear: return t;
				case Ease.InSine: return 1f - (float)Math.Cos( t * HalfPi );
				case Ease.OutSine: return (float)Math.Sin( t * HalfPi );
				case Ease.InOutSine: return -0.5f * ( (float)Math.Cos( Math.PI * t ) - 1f );
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return -t * ( t - 2f );
				case Ease.InOutQuad: return InOut( Ease.InQuad, t );
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: return Out( Ease.InCubic, t );
				case Ease.InOutCubic: return InOut( Ease.InCubic, t );
				case Ease.InQuart: return t * t * t * t;
				case Ease.OutQuart: return Out( Ease.InQuart, t );
				case Ease.InOutQuart: return InOut( Ease.InQuart, t );
				case Ease.InQuint: return t * t * t * t * t;
				case Ease.OutQuint: return Out( Ease.InQuint, t );
				case Ease.InOutQuint: return InOut( Ease.InQuint, t );
				case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow( 2, 10 * ( t - 1 ) );
				case Ease.OutExpo: return Out( Ease.InExpo, t );
				case Ease.InOutExpo: return InOut( Ease.InExpo, t );
				case Ease.InCirc: return 1f - (float)Math.Sqrt( Math.Max( 0f, 1f - t * t ) );
				case Ease.OutCirc: return Out( Ease.InCirc, t );
				case Ease.InOutCirc: return InOut( Ease.InCirc, t );
				case Ease.InElastic: return Out( Ease.OutElastic, t );
				// OutElastic has its period fixed at 0.3 and its amplitude at 1 here, while
				// DOTween takes both from SetEase( ease, amplitude, period ) and uses these values
				// only as defaults.
				case Ease.OutElastic:
					if( t <= 0f || t >= 1f ) return t <= 0f ? 0f : 1f;
					return (float)( Math.Pow( 2, -10 * t ) * Math.Sin( ( t - 0.075 ) * ( 2 * Math.PI ) / 0.3 ) + 1 );
				case Ease.InOutElastic: return InOut( Ease.InElastic, t );
				case Ease.InBack: return t * t * ( ( overshoot + 1f ) * t - overshoot );
				case Ease.OutBack: return Out( Ease.InBack, t, overshoot );
				case Ease.InOutBack: return InOut( Ease.InBack, t, overshoot );
				case Ease.InBounce: return Out( Ease.OutBounce, t );
				case Ease.OutBounce:
					if( t < 1f / 2.75f ) return 7.5625f * t * t;
					if( t < 2f / 2.75f ) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
					if( t < 2.5f / 2.75f ) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
					t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
				case Ease.InOutBounce: return InOut( Ease.InBounce, t );
				default: return Evaluate( Ease.OutQuad, t );
			}
		}

		/// <summary>The mirror of an "in" curve: runs it backwards from the end.</summary>
		private static float Out( Ease inEase, float t, float overshoot = DefaultOvershoot ) { return 1f - Evaluate( inEase, 1f - t, overshoot ); }

		/// <summary>The "in" curve over the first half, its mirror over the second.</summary>
		private static float InOut( Ease inEase, float t, float overshoot = DefaultOvershoot )
		{
			return t < 0.5f ? Evaluate( inEase, t * 2f, overshoot ) / 2f : 1f - Evaluate( inEase, ( 1f - t ) * 2f, overshoot ) / 2f;
		}
	}
}
