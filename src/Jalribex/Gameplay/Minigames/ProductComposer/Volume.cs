using DG.Tweening;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	/// <summary>
	/// An amount poured into a container: the fill fraction it goes from and to, over what time
	/// and ease, and, for a liquid, the colours the contents blend to.
	/// </summary>
	public class Volume
	{
		private readonly bool isLiquid;
		private readonly Color liquidEndColor;
		private readonly Color liquidEndBlendColor;
		private readonly float startfillFraction;
		private readonly float endFillFraction;
		private readonly float duration;
		private readonly Ease ease;
		private readonly float smoothness;

		public Volume( bool isLiquid, Color liquidEndColor, Color liquidEndBlendColor, float startfillFraction, float endFillFraction, float duration, Ease ease, float smoothness )
		{
			this.isLiquid = isLiquid;
			this.liquidEndColor = liquidEndColor;
			this.liquidEndBlendColor = liquidEndBlendColor;
			this.startfillFraction = startfillFraction;
			this.endFillFraction = endFillFraction;
			this.duration = duration;
			this.ease = ease;
			this.smoothness = smoothness;
		}

		public bool IsLiquid { get { return isLiquid; } }

		public Color LiquidEndColor { get { return liquidEndColor; } }

		public Color LiquidEndBlendColor { get { return liquidEndBlendColor; } }

		public float StartfillFraction { get { return startfillFraction; } }

		public float EndFillFraction { get { return endFillFraction; } }

		public float Duration { get { return duration; } }

		public Ease Ease { get { return ease; } }

		public float Smoothness { get { return smoothness; } }
	}
}
