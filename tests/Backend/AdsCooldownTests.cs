/*
 * Tests the ad cooldown kept per ad reason: a completed ad blocks only that reason for the
 * duration the cooldown sheet gives it. The cooldown also survives a save through user data, so a
 * later load still blocks the reason. Each test resets the engine loop and loads the sheet from
 * Resources.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserData;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Sheets;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Backend
{
	[Collection( "Engine" )]
	public class AdsCooldownTests
	{
		readonly AdsCooldownSheet sheet;

		public AdsCooldownTests()
		{
			EngineLoop.Reset();
			sheet = Resources.Load<AdsCooldownSheet>( "Sheets/AdsCooldownSheet" );
		}

		[Fact]
		public void AWatchedAdBlocksOnlyItsReasonUntilItsSheetCooldownRunsOut()
		{
			var cooldown = new AdsCooldown();
			Assert.True( cooldown.CanShowAd( AdReason.RewardBox ) );

			// The range check below expects the sheet's RewardBox duration to be near 1800 s, with
			// under 10 s gone by the time it is read.
			cooldown.UpdateCooldown( AdReason.RewardBox, sheet.GetAdCooldownDuration( AdReason.RewardBox ) );
			Assert.False( cooldown.CanShowAd( AdReason.RewardBox ) );
			Assert.True( cooldown.CanShowAd( AdReason.RefillStars ) );
			Assert.InRange( cooldown.GetCurrentCooldown( AdReason.RewardBox ), 1790f, 1800f );

			// A new completion restarts the cooldown rather than adding to it; a run-out one allows the ad again.
			cooldown.UpdateCooldown( AdReason.RewardBox, 0f );
			Assert.True( cooldown.CanShowAd( AdReason.RewardBox ) );
			Assert.Equal( 0f, cooldown.GetCurrentCooldown( AdReason.RewardBox ) );
		}

		[Fact]
		public void ACooldownKeptInUserDataStillRunsInTheNextSession()
		{
			var host = new GameObject( "UserData" );
			// A PlayerPrefs-backed user data service is registered so UserDataObject can save and
			// load. The finally block removes its key, the service and its host so later tests
			// start without them.
			ServiceLocator.Instance.RegisterInstance<IUserDataService>( host.AddComponent<PlayerPrefsUserDataService>() );
			try
			{
				var saved = new UserDataObject<AdsCooldown>( "AdsCooldown", new AdsCooldown() );
				saved.Value.UpdateCooldown( AdReason.RefreshGuests, sheet.GetAdCooldownDuration( AdReason.RefreshGuests ) );
				saved.Save();

				// A second object under the same key with a fresh default stands for the next
				// session, and the assertions expect the saved cooldown rather than that default.
				var nextSession = new UserDataObject<AdsCooldown>( "AdsCooldown", new AdsCooldown() );
				Assert.False( nextSession.Value.CanShowAd( AdReason.RefreshGuests ) );
				// Only RefreshGuests was started, so MoreApps stays open.
				Assert.True( nextSession.Value.CanShowAd( AdReason.MoreApps ) );
			}
			finally
			{
				PlayerPrefs.DeleteKey( "AdsCooldown" );
				ServiceLocator.Instance.Remove<IUserDataService>();
				Object.DestroyImmediate( host );
			}
		}
	}
}
