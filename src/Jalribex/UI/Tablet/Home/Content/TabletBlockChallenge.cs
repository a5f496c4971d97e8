/*
 * Opens the challenges window on click, and on each show binds the timer display to the daily
 * challenge timer.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	public class TabletBlockChallenge : TabletBlockBase, IOnWindowShow
	{
		[SerializeField]
		private NotificationIconGUI notificationIcon = null;
		
		[SerializeField]
		private PersistentTimerGUI persistentTimerGUI = null;
		
		#region IPointerClickHandler implementation
		public override void OnPointerClick( PointerEventData eventData )
		{
			base.OnPointerClick(eventData);
			windowService.Reference.Open( WindowID.Main.Challenges );
		}
		#endregion
		
		#region IOnWindowShow implementation
		public void OnWindowShow()
		{
			persistentTimerGUI.SetPersistentTimer( LocalPlayer.Instance.DailyChallengeTimer );
			// With no daily quest, the timer and the notification keep whatever visibility they
			// had before.
			if( LocalPlayer.Instance.DailyChallengeQuest != null )
			{
				// The timer hides only once the challenge is completed and its reward given; the
				// notification shows only while it is completed but unclaimed.
				if( LocalPlayer.Instance.DailyChallengeQuest.IsCompleted && LocalPlayer.Instance.DailyChallengeQuest.IsRewardGiven )
				{
					persistentTimerGUI.gameObject.SetActive( false );
				}
				else
				{
					persistentTimerGUI.gameObject.SetActive( true );
				}
				
				if( LocalPlayer.Instance.DailyChallengeQuest.IsCompleted && !LocalPlayer.Instance.DailyChallengeQuest.IsRewardGiven )
				{
					notificationIcon.Visible = true;
				}
				else
				{
					notificationIcon.Visible = false;
				}
			}
		}
		#endregion
	}
}
