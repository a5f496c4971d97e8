/*
 * Resizes its Image along one axis to show a progress value between 0 and 1. The size is maximum
 * times progress, kept between minimum and maximum. In the editor, OnValidate previews
 * testProgress.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
	[RequireComponent(typeof(Image))]
	public class ScaleByProgress : MonoBehaviour
	{
        public enum Direction
        {
            Vertical,
            Horizontal
        }
		private Image image;
        [SerializeField]
        Direction direction;

		[SerializeField, Range(0f, 1f)]
		private float testProgress;
		private float progress;

		[SerializeField]
		private float maximum = 522;

		[SerializeField]
		private float minimum = 20;

		public Image Image
		{
			get
			{
				// Fetched on first use and cached.
				if (this.image == null)
				{
					this.image = GetComponent<Image>();
				}
				return this.image;
			}
		}

		public float Progress
		{
			get
			{
				return this.progress;
			}
			set
			{
				this.UpdateProgress(value);
			}
		}

		private void OnValidate()
		{
			this.UpdateProgress(this.testProgress);
		}

		private void UpdateProgress(float targetProgress, bool animated = false)
		{
			targetProgress = Mathf.Clamp(targetProgress, 0f, 1f);
			var newSizeDelta = this.Image.rectTransform.sizeDelta;
            if(direction == Direction.Vertical)
            {
                // With the defaults, 0.5 gives 261, while 0.02 gives 10.44 and is raised to 20.
                newSizeDelta.y = Mathf.Clamp(this.maximum * targetProgress, this.minimum, this.maximum);
            }
            else
            {
                newSizeDelta.x = Mathf.Clamp(this.maximum * targetProgress, this.minimum, this.maximum);
            }

			if (!Application.isPlaying)
			{
				this.Image.rectTransform.sizeDelta = newSizeDelta;
			}
			else
			{
                // Setting Progress passes animated false, so the tween is completed at once and
                // the size jumps to the target.
                var tween = this.Image.rectTransform.DOSizeDelta(newSizeDelta, 0.5f).SetEase(Ease.OutCirc);
				if (!animated)
					tween.Complete();
			}
			this.Image.rectTransform.sizeDelta = newSizeDelta;
			this.progress = targetProgress;
		}
	}
}
