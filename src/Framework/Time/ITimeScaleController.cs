/*
 * Contract for controlling the game's time scale. It can set the scale directly, pause and resume,
 * reset to a normal value, or move the scale over time by lerp or an AnimationCurve. An event
 * passes the controller and the new scale.
 */
using UnityEngine;

namespace Pelsara.Framework.Time
{
	public delegate void TimeScaleChangedDelegate(ITimeScaleController timeScaleController, float timeScale);

	public interface ITimeScaleController
	{
		event TimeScaleChangedDelegate OnTimeScaleChangedEvent;

		float CurrentTimeScale { get; }
		float NormalTimeScale { get; }
		float PreviousTimeScale { get; }
		bool IsPaused { get; }

		void SetTimeScale( float newTimeScale );
		void PauseGame();
		void ResumeGame();
		void ResetTimeScale();
		void LerpTimeScale( float from, float to, float lerpDuration );
		void LerpCurrentTimeScaleTo( float to, float lerpDuration );
		void AnimateTimeScale( AnimationCurve animation );
	}
}
