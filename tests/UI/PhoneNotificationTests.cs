using System.Linq;
using Pelsara.Jalribex.UI.Phone.Notification;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.UI
{
	[Collection( "Engine" )]
	public class PhoneNotificationTests
	{
		private readonly PhoneActionCenter center;
		private readonly PhoneNotificationGUI template;
		private readonly PhoneNotificationGUI floating;

		public PhoneNotificationTests()
		{
			EngineLoop.Reset();
			foreach( PhoneNotification old in PhoneActionCenter.Notifications.ToList() )
			{
				PhoneActionCenter.Remove( old );
			}

			var phone = new GameObject( "Phone", typeof( RectTransform ) );
			phone.SetActive( false );
			ScrollRect scroll = UIScene.Child<ScrollRect>( phone, "List" );
			template = Entry( scroll.gameObject, "Notification" );
			floating = Entry( phone, "Floating" );
			center = phone.AddComponent<PhoneActionCenter>();
			UIScene.Set( center, "notificationTemplate", template );
			UIScene.Set( center, "floatingNotification", floating );
			UIScene.Set( center, "scrollRect", scroll );
			phone.SetActive( true );
		}

		private static PhoneNotificationGUI Entry( GameObject parent, string name )
		{
			var entry = UIScene.Child<PhoneNotificationGUI>( parent, name );
			UIScene.Set( entry, "titleText", UIScene.Text( entry.gameObject, "Title" ) );
			UIScene.Set( entry, "descriptionText", UIScene.Text( entry.gameObject, "Description" ) );
			UIScene.Set( entry, "saraIcon", UIScene.Child<Image>( entry.gameObject, "Sara" ).gameObject );
			UIScene.Set( entry, "achievementIcon", UIScene.Child<Image>( entry.gameObject, "Achievement" ).gameObject );
			UIScene.Set( entry, "button", entry.gameObject.AddComponent<Button>() );
			return entry;
		}

		private PhoneNotificationGUI[] Listed()
		{
			return template.transform.parent.GetComponentsInChildren<PhoneNotificationGUI>( false );
		}

		[Fact]
		public void NotificationsAreListedNewestFirstAndPressingOneRunsItAndTakesItAway()
		{
			int opened = 0;
			var coins = new PhoneNotification( "NotificationCoinsReady", () => opened++ );
			coins.SetFromSara();
			PhoneActionCenter.AddNotification( coins );
			PhoneActionCenter.AddNotification( new PhoneNotification( "NotificationSeason", "Alice", null ) );

			PhoneNotificationGUI[] listed = Listed();
			Assert.Equal( 2, listed.Length );
			Assert.Contains( "NotificationSeason", listed[0].GetComponentsInChildren<Text>()[0].text );
			Assert.Equal( "Alice", listed[0].GetComponentsInChildren<Text>()[1].text );
			Assert.Contains( "NotificationCoinsReady", listed[1].GetComponentsInChildren<Text>()[0].text );
			Assert.True( listed[1].transform.Find( "Sara" ).gameObject.activeSelf );
			Assert.False( listed[0].transform.Find( "Sara" ).gameObject.activeSelf );

			listed[1].GetComponent<Button>().onClick.Invoke();

			Assert.Equal( 1, opened );
			Assert.DoesNotContain( coins, PhoneActionCenter.Notifications );
			Assert.Single( Listed() );
		}

		[Fact]
		public void AFloatingNotificationShowsOnlyWhenAskedForAndGoesAfterAWhile()
		{
			PhoneActionCenter.AddNotification( new PhoneNotification( "NotificationAchievement", null ) );
			Assert.False( floating.gameObject.activeSelf );

			center.ShowFloatingNotifications();
			PhoneActionCenter.AddNotification( new PhoneNotification( "NotificationCoinsReady", null ) );
			Assert.True( floating.gameObject.activeSelf );
			Assert.Contains( "NotificationCoinsReady", floating.GetComponentsInChildren<Text>()[0].text );

			EngineLoop.RunFor( 3.2f, 0.1f );
			Assert.False( floating.gameObject.activeSelf );
		}
	}
}
