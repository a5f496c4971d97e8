/*
 * The status view for an achievement whose reward has been collected, showing a checkmark. When it
 * is enabled directly, the checkmark is reset to normal scale. Its AnimateInEnumerator override
 * starts the checkmark large and transparent, then after half a second fades it in and bounces it
 * down to normal size.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Achievements
{
	public sealed class AchievementGUIStatusCollected : AchievementGUIStatusBase
	{
		public override AchievementGUIState State
		{
			get { return AchievementGUIState.Collected; }
		}

		[SerializeField]
		private Image checkmark;

		public override void Enable(bool fromOtherState)
		{
			base.Enable(fromOtherState);
			// On direct entry the checkmark gets its final scale, so the scale of 2 set by
			// AnimateInEnumerator is not left in place.
			if (fromOtherState == false)
			{
				checkmark.transform.localScale = new Vector3(1, 1, 1);
			}
		}

		protected override IEnumerator AnimateInEnumerator()
		{
			checkmark.transform.localScale = new Vector3(2, 2, 2);
			checkmark.color = new Color(1, 1, 1, 0);

			// The tweens are started after a 0.5 second delay and not awaited, so the enumerator
			// ends as soon as they begin.
			yield return new WaitForSeconds(0.5f);
			checkmark.DOFade(1, 0.3f);
			checkmark.transform.DOScale(1, 0.5f).SetEase(Ease.OutBounce);
		}
	}
}
