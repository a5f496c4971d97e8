/*
 * Counts time down from the settings' start time, shows it as minutes and seconds, and sets the
 * slider to the remaining fraction. Stars placed at each threshold's share of the start time light
 * while that much time remains. StartTimer runs a routine that subtracts frame time until zero,
 * and StopTimer ends it.
 */
using System;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Minigames.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
	public class TimeAndStarsGUI : StarsGUI
	{
		[SerializeField]
		private UnityEngine.UI.Text timeText;

		[Header("Test values")]
		[SerializeField]
		private TimeStarSettings settings;

		[SerializeField, Range(0f, 20f)]
		private float timeInEditor;

		private float timeMin;
		private float timeMax;
		private float time;

		private Routine timeDecreaseRoutine;

		public void Initialize(TimeStarSettings settings)
		{
			this.timeMax = settings.StartTime;
			this.time = settings.StartTime;
			if (this.timeText != null)
			{
				this.timeText.text = TimeToStr(this.time);
			}
			this.SliderPosition = this.time / settings.StartTime;
			this.settings = settings;
			this.ClearStars();
			for (var i = 0; i < settings.StarCount; i++)
			{
				var starTime = settings.GetStarTimeThreshold(i);
				var starPosition = starTime / settings.StartTime;
				// Example: a start time of 60 and a threshold of 45 place the star at 0.75;
				// thresholds above the start time pass false for active.
				this.SetStarPosition(i, starPosition, starTime <= settings.StartTime);
			}
			this.StopTimer();
		}

		public void StartTimer()
		{
			this.StopTimer();
			// Any running countdown is stopped first, so only one routine lowers the time.
			this.timeDecreaseRoutine = Routine.Start(this.TimeDecreaseRoutine());
		}

		public void StopTimer()
		{
			if (this.timeDecreaseRoutine != null)
			{
				this.timeDecreaseRoutine.Stop();
				this.timeDecreaseRoutine = null;
			}
		}

		[ContextMenu("Initialize")]
		private void TestInitialize()
		{
			this.Initialize(this.settings);
		}

		public float Time
		{
			get
			{
				return this.time;
			}
			set
			{
				// Negative values become 0, which also ends the countdown loop.
				this.UpdateTimeAndStars(Mathf.Max(0, value));
			}
		}

		public float TimeMax
		{
			get
			{
				return this.timeMax;
			}
			set
			{
				this.timeMax = value;
				this.SliderPosition = this.time / this.timeMax;
			}
		}

		private void UpdateTimeAndStars(float newTime)
		{
			this.time = newTime;

			if (!Application.isPlaying)
				this.SliderPosition = this.time / this.timeMax;
			else
				this.DOSliderPosition(this.time / this.timeMax, 0.25f);
			if (this.timeText != null)
			{
				this.timeText.text = TimeToStr(this.time);
			}
		}

		private static string TimeToStr(float number)
		{
			// 75.4 seconds become 75400 milliseconds and show as 1:15.
			var time = new TimeSpan(0, 0, 0, 0, (int)(1000 * number));
			return time.Minutes + ":" + time.Seconds.ToString("00");
		}

 		private void OnValidate()
		{
			if (!Application.isPlaying)
			{
				this.Time = timeInEditor;
			}
		}

		private System.Collections.IEnumerator TimeDecreaseRoutine()
		{
			while (this.Time > 0)
			{
				// Uses scaled frame time, so the countdown follows Time.timeScale.
				this.Time -= UnityEngine.Time.deltaTime;
				yield return null;
			}
		}
	}
}
