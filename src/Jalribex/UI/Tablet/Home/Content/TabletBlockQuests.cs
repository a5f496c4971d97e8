/*
 * Quest block on the tablet home screen. It opens the quests window unless the tutorial still
 * locks it, shows a notification when a completed quest awaits its reward, and highlights while a
 * party timer is running.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	public class TabletBlockQuests : TabletBlockBase, IOnWindowShow
	{
		[SerializeField]
		private NotificationIconGUI notificationIcon;
		
		[SerializeField]
		private GameObject lockedGameObject;
		
		private ServiceReference<QuestService> questService = new ServiceReference<QuestService>();
		
		private bool IsQuestLocked
		{
			// True until tutorial step 13 has been played, except while step 13 is the last
			// tutorial shown, so the block unlocks during that step.
			get
			{
				return !SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial( TutorialID.Step13 )
					&& SingletonBehaviour<TutorialSystem>.Instance.GetLastTutorialID() != TutorialID.Step13;
			}
		}
		
		#region IPointerClickHandler implementation
		public override void OnPointerClick( PointerEventData eventData )
		{
			// Returning before the base call means locked clicks play no sound and dispatch no
			// impression.
			if( IsQuestLocked )
			{
				return;
			}
			
			base.OnPointerClick( eventData );
			Events.Quests.OnImpression.Dispatch( "questScreen" );
			windowService.Reference.Open( WindowID.Main.Quests );
		}
		#endregion
		
		public override void CheckHighlight()
		{
			base.CheckHighlight();
			// Highlights only while a party timer exists and has not finished, and
			// HasPlayedTutorial() returns true.
			if( LocalPlayer.Instance.PartyTimer != null && !LocalPlayer.Instance.PartyTimer.IsFinished  && SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial())
			{
				ToggleHighlight( true );
			}
			else
			{
				ToggleHighlight( false );
			}
		}
		
		#region IOnWindowShow implementation
		public void OnWindowShow()
		{
			lockedGameObject.SetActive( IsQuestLocked );
			
			IList<Quest> quests = questService.Reference.CurrentQuests;
			
			bool hasCompletedQuest = false;
			
			// A null quest list counts as having no completed quest, which hides the notification.
			if( quests != null )
			{
				for( int i = 0; i < quests.Count; i++ )
				{
					if( quests[i].IsCompleted && !quests[i].IsRewardGiven )
					{
						hasCompletedQuest = true;
						break;
					}
				}
			}
			
			notificationIcon.Visible = hasCompletedQuest;
		}
		#endregion
	}
}
