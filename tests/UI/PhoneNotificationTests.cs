using System.Linq;
using Jalribex.Tests.Start;
using Pelsara.Jalribex.UI.Phone.Notification;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>The phone's notifications, in the scene's phone.</summary>
	[Collection( "Engine" )]
	public class PhoneNotificationTests
	{
		private readonly PhoneActionCenter center;

		public PhoneNotificationTests()
		{
			// The list is kept over the app's life: a fresh start has none of an earlier test's.
			foreach( PhoneNotification old in PhoneActionCenter.Notifications.ToList() )
			{
				PhoneActionCenter.Remove( old );
			}
			Host.Scene scene = TestGame.Boot();
			center = scene.UI.GetComponentInChildren<PhoneActionCenter>();
		}

		private PhoneNotificationGUI[] Listed()
		{
			return center.GetComponentsInChildren<PhoneNotificationGUI>( false );
		}

		private static string Text( PhoneNotificationGUI entry, string name )
		{
			return entry.transform.Find( name ).GetComponent<Text>().text;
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
			Assert.Equal( PhoneActionCenter.Notifications.Count, listed.Length );
			Assert.Contains( "NotificationSeason", Text( listed[0], "titleText" ) );
			Assert.Equal( "Alice", Text( listed[0], "descriptionText" ) );
			Assert.Contains( "NotificationCoinsReady", Text( listed[1], "titleText" ) );
			Assert.True( listed[1].transform.Find( "saraIcon" ).gameObject.activeSelf );
			Assert.False( listed[0].transform.Find( "saraIcon" ).gameObject.activeSelf );

			listed[1].transform.Find( "button" ).GetComponent<Button>().onClick.Invoke();

			Assert.Equal( 1, opened );
			Assert.DoesNotContain( coins, PhoneActionCenter.Notifications );
			Assert.Equal( listed.Length - 1, Listed().Length );
		}

		[Fact]
		public void AFloatingNotificationShowsOnlyWhenAskedForAndGoesAfterAWhile()
		{
			Transform floating = center.transform.Find( "floatingNotification" );
			center.ShowFloatingNotifications( false );
			PhoneActionCenter.AddNotification( new PhoneNotification( "NotificationAchievement", null ) );
			Assert.False( floating.gameObject.activeSelf );

			center.ShowFloatingNotifications();
			PhoneActionCenter.AddNotification( new PhoneNotification( "NotificationCoinsReady", null ) );
			Assert.True( floating.gameObject.activeSelf );
			Assert.Contains( "NotificationCoinsReady", floating.Find( "titleText" ).GetComponent<Text>().text );

			EngineLoop.RunFor( 3.2f, 0.1f );
			Assert.False( floating.gameObject.activeSelf );
		}
	}
}
