/*
 * The notification list is static on PhoneActionCenter, while its GUI lives in the booted scene's
 * phone, so the constructor empties the list before it boots. One test starts a dinner party that
 * yields an achievement notification, checks the first entry's texts and icons, and presses it.
 * This focuses the achievements window, removes the notification and leaves one entry fewer. The
 * other test switches the floating notification off and on around two additions and waits for it
 * to hide again.
 */
using System.Linq;
using Jalribex.Tests.Dinner;
using Jalribex.Tests.Start;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.IngredientBags;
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
				// ToList copies the list first, so removing entries does not change the collection
				// being looped over.
				PhoneActionCenter.Remove( old );
			}
			Host.Scene scene = TestGame.Boot();
			center = scene.UI.GetComponentInChildren<PhoneActionCenter>();
		}

		/// <summary>
		/// Passing false leaves out inactive entries, so only the entries the phone shows are
		/// counted.
		/// </summary>
		private PhoneNotificationGUI[] Listed()
		{
			return center.GetComponentsInChildren<PhoneNotificationGUI>( false );
		}

		/// <summary>
		/// Reads the text of a named child of an entry; a missing child makes Find return null and
		/// the test fails with an exception.
		/// </summary>
		private static string Text( PhoneNotificationGUI entry, string name )
		{
			return entry.transform.Find( name ).GetComponent<Text>().text;
		}

		[Fact]
		public void AnAchievementCompletedIsListedOnThePhoneAndPressingItOpensTheAchievements()
		{
			// The first dinner party completes the first achievement.
			var pizza = DinnerGame.Dish( "PizzaMargherita" );
			var party = new DinnerPartySession();
			party.AddRecipe( new SelectedRecipe( pizza.Recipe, IngredientQualityType.Level1, RecipeCompletionStatus.Completed, pizza ) );
			party.AddGuest( DinnerGame.Guest( "guest_emma" ) );
			// Starting the session is enough to add the notification; no frames are run before the
			// entry is read.
			DinnerGame.Service<DinnerPartyService>().StartSession( party );

			PhoneNotificationGUI entry = Listed().First();
			Assert.Equal( "Achievement unlocked!", Text( entry, "titleText" ) );
			Assert.Equal( "Host your first dinner party", Text( entry, "descriptionText" ) );
			Assert.True( entry.transform.Find( "achievementIcon" ).gameObject.activeSelf );
			Assert.False( entry.transform.Find( "saraIcon" ).gameObject.activeSelf );
			// The count before the press is kept to check that exactly one entry goes.
			int listed = Listed().Length;

			entry.transform.Find( "button" ).GetComponent<Button>().onClick.Invoke();
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			Assert.Same( windows.GetWindow( WindowID.Main.Achievements ), windows.FocussedWindow );
			Assert.DoesNotContain( entry.Notification, PhoneActionCenter.Notifications );
			// With 3 entries listed before the press, for example, 2 remain after it.
			Assert.Equal( listed - 1, Listed().Length );
		}

		[Fact]
		public void AFloatingNotificationShowsOnlyWhenAskedForAndGoesAfterAWhile()
		{
			Transform floating = center.transform.Find( "floatingNotification" );
			// With floating display switched off, the notification added next leaves the floating
			// object inactive.
			center.ShowFloatingNotifications( false );
			PhoneActionCenter.AddNotification( new PhoneNotification( "NotificationAchievement", null ) );
			Assert.False( floating.gameObject.activeSelf );

			// Called without an argument, it switches floating display back on, as the next
			// addition shows.
			center.ShowFloatingNotifications();
			PhoneActionCenter.AddNotification( new PhoneNotification( "NotificationCoinsReady", null ) );
			Assert.True( floating.gameObject.activeSelf );
			Assert.Equal( "Your blog coins are ready!", floating.Find( "titleText" ).GetComponent<Text>().text );

			// After 3.2 seconds in 0.1-second steps, the floating notification is hidden again
			// with no further input.
			EngineLoop.RunFor( 3.2f, 0.1f );
			Assert.False( floating.gameObject.activeSelf );
		}
	}
}
