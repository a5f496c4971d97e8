// Replacement for DOTween (DG.Tweening): the enums and callback delegates the tweens take.
namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
		InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
		InBounce, OutBounce, InOutBounce
	}

	/// <summary>Restart: each loop starts over; Yoyo: every second loop runs backwards; Incremental: each loop goes on from the last one's end.</summary>
	public enum LoopType { Restart, Yoyo, Incremental }

	/// <summary>Fast: the shortest way, within 360 degrees; FastBeyond360: the exact euler change, full turns included.</summary>
	public enum RotateMode { Fast, FastBeyond360 }

	public enum PathType { Linear, CatmullRom }

	public enum PathMode { Ignore, Full3D }
}
