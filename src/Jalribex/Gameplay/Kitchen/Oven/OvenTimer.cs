/*
 * Shows a PersistentTimer's remaining time, formatted with TimeToStringMSS, refreshing it every
 * frame in a Routine until the timer finishes.
 */
using Pelsara.Jalribex.Timers;
using Pelsara.Framework.Routines;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Gameplay.Kitchen.Oven
{
	public class OvenTimer : MonoBehaviour
	{
		[SerializeField]
		private Text timerText;

		private PersistentTimer timer;
		private Routine timerRoutine;
		public void SetTimer(PersistentTimer newTimer)
		{
			timer = newTimer;
			// The previous loop is stopped first, so switching timers never leaves two loops
			// writing the text.
			if (timerRoutine != null)
			{
				timerRoutine.Stop();
			}
			timerRoutine = Routine.Start(TimerEnumerator());
		}

		private IEnumerator TimerEnumerator()
		{
			while (!timer.IsFinished)
			{
				timerText.text = timer.RemainingTimeAsSeconds.TimeToStringMSS();
				yield return null;
			}
			// This final write shows the finished value, because the loop exits without updating
			// on the frame the timer finishes.
			timerText.text = timer.RemainingTimeAsSeconds.TimeToStringMSS();
		}


	}
}
