/*
 * Drives one pooled swipe prompt. Show rotates the arrow to the requested angle and pops it in
 * over 0.3 seconds. It then fills a timer image linearly from 0 to 1 and calls back with itself
 * when the fill completes. While it fills, the fill amount serves as normalized elapsed time for
 * GetPerformance, and MatchesAngle compares a swipe angle against the stored one.
 */
using DG.Tweening;
using Pelsara.Pooling;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Minigames.Rolling
{
	public class SwipeArrowGUI : MonoBehaviour, IOnSpawn, IOnDespawn
	{
		[SerializeField]
		private Image arrowImage;

		[SerializeField]
		private Image fillImage;

		private const float SCALE_APPEAR_TIME = 0.3f;

		private float angle;
		private Action<SwipeArrowGUI> onDurationComplete;

		public void OnSpawn()
		{
			this.gameObject.SetActive(true);
		}

		public void OnDespawn()
		{
			this.fillImage.DOKill();
			this.arrowImage.transform.DOKill();
		}

		public void Show(float duration, float angle, Action<SwipeArrowGUI> onDurationComplete)
		{
			this.angle = angle;
			this.onDurationComplete = onDurationComplete;
			this.fillImage.fillAmount = 0;

			this.fillImage.DOFillAmount(1f, duration)
				.SetDelay(SCALE_APPEAR_TIME)
				.SetEase(Ease.Linear)
				.OnComplete(this.DurationComplete);

			this.arrowImage.transform.localScale = new Vector3(1, 0, 1);
			this.arrowImage.transform.DOScaleY(1f, SCALE_APPEAR_TIME);

			this.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
		}

		private void DurationComplete()
		{
			this.onDurationComplete(this);
		}

		public PlayerPerformance GetPerformance()
		{
			var timeFill = this.fillImage.fillAmount;
			return PlayerPerformanceUtility.GetPerformanceFromNormalizedTime(timeFill);
		}

		public bool MatchesAngle(float angle, float errorMargin)
		{
			// Wraps around the circle: 350 and 10 give a difference of 340, which is reduced to
			// 20.
			var difference = Mathf.Abs(this.angle - angle);
			var adjustedDiff = Mathf.Min(difference, 360 - difference);

			return adjustedDiff < errorMargin;
		}
	}
}
