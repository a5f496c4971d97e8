/*
 * Shows a countdown clock whose fill drains from full to empty over a given duration while every
 * tinted image moves through the configured color list, raising finishedEvent when the tween ends.
 * The stopped flag decides whether StartTimer plays the appear animation, and RemoveTimer and
 * OnWindowShow set it again. Both the tween and TimePassed run on unscaled real time, so the
 * readout matches the visual even when Time.timeScale changes.
 */
using System;
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
	public class PerformanceClockGUI : MonoBehaviour, IOnWindowShow
	{
		[SerializeField]
		private Image fill;

		[SerializeField]
		private System.Collections.Generic.List<Image> colorImages;

		[SerializeField]
		private RectTransform scaler;

		[SerializeField]
		private System.Collections.Generic.List<UnityEngine.Color> colorsToLerp;

		private float clockStarted;

		private float duration;
		private Tweener tweener;
		private bool stopped = true;

		public event Action finishedEvent;

		private void Awake()
		{
			this.fill.fillAmount = 0;
		}

		public void StartTimer(float duration)
		{
			// Only a stopped clock plays the appear animation; restarting a running clock just
			// replaces the tween.
			if (this.stopped)
			{
				this.transform.DOKill();
				this.transform.DOAppear(0.5f, Ease.OutBounce);
			}
			this.stopped = false;

			this.clockStarted = Time.realtimeSinceStartup;
			this.duration = duration;
			this.KillTween();

			this.tweener = DOTween.To(this.SetValue, 0, 1, duration)
				.SetEase(Ease.Linear)
				.SetUpdate(true)
				.OnComplete(this.DispatchFinishedEvent);
		}

		private void SetValue(float value)
		{
			this.fill.fillAmount = 1 - value;
			var color = GetColor(value);
			for (var i = 0; i < colorImages.Count; i++)
			{
				colorImages[i].color = color;
			}
		}

		private UnityEngine.Color GetColor(float value)
		{
			// Example with three colors and value 0.75: indexFloat is 1.5, which blends colors 1
			// and 2 halfway; at value 1 both indexes are 2.
			var indexFloat = value * (colorsToLerp.Count - 1);
			var index = Mathf.FloorToInt(indexFloat);
			var nextIndex = Mathf.CeilToInt(indexFloat);
			var pivot = indexFloat - index;
			var colorA = colorsToLerp[index];
			var colorB = colorsToLerp[nextIndex];
			return UnityEngine.Color.Lerp(colorA, colorB, pivot);
		}

		public void RemoveTimer()
		{
			this.stopped = true;
			this.KillTween();
			this.transform.DOKill();
			this.transform.DODisappear(0.5f, Ease.InBack);
		}

		private void KillTween()
		{
			if (this.tweener != null)
			{
				// Killing without completing means OnComplete never runs, so stopping or removing
				// the clock raises no finishedEvent.
				this.tweener.Kill(false);
				this.tweener = null;
			}
		}

		public void StopTimer()
		{
			this.KillTween();
		}

		public float TimeLeft
		{
			get
			{
				return this.duration - this.TimePassed;
			}
		}

		public float TimePassed
		{
			get
			{
				var time = Time.realtimeSinceStartup - this.clockStarted;

				// Clamped to duration, so TimeLeft never drops below zero.
				return Mathf.Min(this.duration, time);
			}
		}

		public void OnWindowShow()
		{
            this.scaler.localScale = Vector3.one;
            gameObject.SetActive(false);
            stopped = true;
        }

        private void DispatchFinishedEvent()
		{
			if (this.finishedEvent != null)
			{
				this.finishedEvent();
			}
		}
	}
}
