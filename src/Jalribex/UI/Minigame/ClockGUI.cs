using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
	/// <summary>
	/// The countdown of a score-based minigame: runs on game time, can be held, and its fill
	/// empties as the time runs out.
	/// </summary>
	public class ClockGUI : MonoBehaviour
	{
		[SerializeField]
		private Image fill;

		private float duration;
		private float timePassed;
		private bool running;
		private bool paused;

		public float TimeLeft { get { return Mathf.Max( 0f, duration - timePassed ); } }

		/// <summary>
		/// 0 at the start, 1 once the time is up.
		/// </summary>
		public float TimeProgress { get { return duration <= 0f ? 1f : Mathf.Clamp01( timePassed / duration ); } }

		public void StartTimer( float duration )
		{
			this.duration = duration;
			timePassed = 0f;
			running = true;
			paused = false;
			UpdateFill();
		}

		public void PauseTimer( bool pause )
		{
			paused = pause;
		}

		/// <summary>
		/// Stops the clock where it is and hides it.
		/// </summary>
		public void RemoveTimer()
		{
			running = false;
			gameObject.SetActive( false );
		}

		private void Update()
		{
			if ( !running || paused )
			{
				return;
			}
			timePassed = Mathf.Min( duration, timePassed + Time.deltaTime );
			UpdateFill();
		}

		private void UpdateFill()
		{
			if ( fill != null )
			{
				fill.fillAmount = 1f - TimeProgress;
			}
		}
	}
}
