using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.UI
{
	/// <summary>
	/// The countdown of a passive minigame's step timer, shown while the timer runs.
	/// </summary>
	public class PassiveTimerGUI : MonoBehaviour
	{
		[SerializeField]
		private PersistentTimerGUI timerGUI;

		public void Show( PersistentTimer timer )
		{
			gameObject.SetActive( true );
			timerGUI.SetPersistentTimer( timer );
		}

		public void Hide()
		{
			timerGUI.SetPersistentTimer( null );
			gameObject.SetActive( false );
		}
	}
}
