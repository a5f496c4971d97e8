/*
 * Keeps UnityEngine.Time.timeScale and its own copy in step, and every change goes through
 * ApplyTimeScale, which raises OnTimeScaleChangedEvent. The immediate setters clear any stored
 * curve before applying a value. AnimateTimeScale stores a curve that Update samples each frame
 * until the time of the curve's last key. Both paths record the scale in force before them as the
 * previous scale, which ResumeGame returns to.
 */
using UnityEngine;

namespace Pelsara.Framework.Time
{
	/// <summary>
	/// Owns UnityEngine.Time.timeScale. Lerps and curve animations run on unscaled time, so they
	/// keep going whatever scale they set; any other change of the scale ends them.
	/// </summary>
	public class TimeScaleController : MonoBehaviour, ITimeScaleController
	{
		[SerializeField]
		private float normalTimeScale = 1f;

		private float currentTimeScale = 1f;
		/// <summary>
		/// Example: at scale 1, PauseGame stores 1 here and applies 0; ResumeGame reads 1 as its
		/// argument, then SetTimeScale stores 0 here before applying 1.
		/// </summary>
		private float previousTimeScale = 1f;

		private AnimationCurve timeScaleCurve;
		private float animationTime;
		private float animationDuration;

		public event TimeScaleChangedDelegate OnTimeScaleChangedEvent;

		public float CurrentTimeScale
		{
			get { return currentTimeScale; }
		}

		public float NormalTimeScale
		{
			get { return normalTimeScale; }
		}

		public float PreviousTimeScale
		{
			get { return previousTimeScale; }
		}

		public bool IsPaused
		{
			get { return currentTimeScale == 0f; }
		}

		private void Awake()
		{
			currentTimeScale = UnityEngine.Time.timeScale;
			previousTimeScale = currentTimeScale;
		}

		public void SetTimeScale( float newTimeScale )
		{
			// Clearing the curve first stops Update from overwriting the new value on the next
			// frame.
			timeScaleCurve = null;
			previousTimeScale = currentTimeScale;
			ApplyTimeScale( newTimeScale );
		}

		public void PauseGame()
		{
			SetTimeScale( 0f );
		}

		public void ResumeGame()
		{
			SetTimeScale( previousTimeScale );
		}

		public void ResetTimeScale()
		{
			SetTimeScale( normalTimeScale );
		}

		public void LerpTimeScale( float from, float to, float lerpDuration )
		{
			AnimateTimeScale( AnimationCurve.Linear( 0f, from, lerpDuration, to ) );
		}

		public void LerpCurrentTimeScaleTo( float to, float lerpDuration )
		{
			LerpTimeScale( currentTimeScale, to, lerpDuration );
		}

		/// <summary>
		/// Follows the curve's value over its keys' time span, ending on its last value.
		/// </summary>
		public void AnimateTimeScale( AnimationCurve animation )
		{
			previousTimeScale = currentTimeScale;
			animationTime = 0f;
			// An empty curve gives a duration of 0, so the next Update clears it.
			animationDuration = animation.length > 0 ? animation[ animation.length - 1 ].time : 0f;
			timeScaleCurve = animation;
			ApplyTimeScale( animation.Evaluate( 0f ) );
		}

		private void Update()
		{
			if( timeScaleCurve == null )
			{
				return;
			}

			// Unscaled time is used so that a curve reaching 0 does not stall itself.
			animationTime += UnityEngine.Time.unscaledDeltaTime;
			var curve = timeScaleCurve;
			if( animationTime >= animationDuration )
			{
				timeScaleCurve = null;
			}

			// The clamp makes an overshoot land on the last key: with duration 2 and time 2.03,
			// the curve is evaluated at 2.
			ApplyTimeScale( curve.Evaluate( Mathf.Min( animationTime, animationDuration ) ) );
		}

		private void ApplyTimeScale( float timeScale )
		{
			currentTimeScale = timeScale;
			UnityEngine.Time.timeScale = timeScale;

			if( OnTimeScaleChangedEvent != null )
			{
				OnTimeScaleChangedEvent( this, timeScale );
			}
		}
	}
}
