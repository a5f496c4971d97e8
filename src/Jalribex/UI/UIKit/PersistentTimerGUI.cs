/*
 * Shows a timer's remaining time as HH:MM:SS text and, if a progress image is assigned, its
 * normalized time as the image fill. The display refreshes every frame while a timer is set.
 * Passing null clears the display and stops the per-frame updates.
 */
using Pelsara.Jalribex.Timers;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit
{
	public class PersistentTimerGUI : MonoBehaviour
	{
		[SerializeField]
		private Text label;

		[SerializeField]
		private Image progressImage;

		private PersistentTimer timer;
		
		public void SetPersistentTimer(PersistentTimer targetPersistentTimer)
		{
			// Clearing first resets the label and fill, so a null timer leaves an empty display.
			Clear();
			
			timer = targetPersistentTimer;
			if (timer == null)
			{
				return;
			}
			
			UpdateDisplay();
		}

		private void Clear()
		{
			timer = null;
			
			label.text = string.Empty;
			
			// The progress image is optional, and every use of it checks for null.
			if(progressImage != null)
			{
				progressImage.fillAmount = 0;
			}
		}

		private void Update()
		{
			if (timer == null)
			{
				return;
			}
			
			UpdateDisplay();
		}
		
		private void UpdateDisplay()
		{
			if (label.text != null) 
			{
				label.text = timer.RemainingTimeAsSeconds.TimeToStringHHMMSS();
			}

			if (progressImage != null)
			{
				progressImage.fillAmount = timer.NormalizedTime;
			}
		}
	}
}
