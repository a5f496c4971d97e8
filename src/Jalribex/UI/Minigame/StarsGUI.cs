/*
 * Places star markers at normalized positions along a slider and marks each active marker as
 * reached once the slider value passes it. It runs in edit mode too, so the slider listener is
 * also registered in the editor. Subclasses place stars through ClearStars and SetStarPosition and
 * move the slider through SliderPosition or DOSliderPosition.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
	[ExecuteInEditMode]
	public class StarsGUI : MonoBehaviour 
	{
		[SerializeField]
		private StarGUI[] stars;

		[SerializeField]
		private Slider slider;

		protected virtual void Awake()
		{
			this.slider.onValueChanged.AddListener(this.OnSliderValueChanged);
		}

		protected void ClearStars()
		{
			for (var i = 0; i < this.stars.Length; i++)
			{
				this.stars[i].gameObject.SetActive(false);
			}
		}

		protected void SetStarPosition(int index, float position, bool active)
		{
			// Indices beyond the star array are ignored.
			if (this.stars.Length <= index)
				return;
			this.stars[index].Initialize(active, position, this.slider.direction);
		}

		protected float SliderPosition
		{
			get
			{
				if (this.slider == null)
					return 0;
				return this.slider.value;
			}
			set
			{
				if (this.slider == null)
					return;
				this.slider.value = value;
				if (!Application.isPlaying)
					this.OnSliderValueChanged(value);
			}
		}

		protected Tweener DOSliderPosition(float position, float duration)
		{
			// Kills any earlier slider tween first, so a new target replaces it.
			this.slider.DOKill();
			return this.slider.DOValue(position, duration);
		}

		public int StarsUnlockedCount
		{
			get
			{
				var count = 0;
				for (var i = 0; i < this.stars.Length; i++)
				{
					if (!this.stars[i].gameObject.activeSelf)
						continue;
					// Strictly greater, the same rule OnSliderValueChanged uses for StarActive, so
					// a slider sitting exactly on a star does not count it.
					if (this.slider.value > this.stars[i].Position)
						count++;
				}
				return count;
			}
		}

		private void OnSliderValueChanged(float newSliderValue)
		{
			for (var i = 0; i < this.stars.Length; i++)
			{
				// Only update active stars
				if (!this.stars[i].gameObject.activeSelf)
					continue;
				var starPosition = this.stars[i].Position;
				this.stars[i].StarActive = starPosition < newSliderValue;
			}
		}
	}
}
