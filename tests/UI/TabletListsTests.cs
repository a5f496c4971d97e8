/*
 * Boots through TabletGame, opens home and taps the achievements tile. The window lists one
 * AchievementGUI per achievement of the service, in the service's order and with its name, each in
 * the InProgress state. The header's back button then returns to home.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.UI.Achievements;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.UI
{
	[Collection( "Engine" )]
	public class TabletListsTests
	{
		[Fact]
		public void AchievementsListEveryAchievementOfItsServiceInProgressAndBackReturnsHome()
		{
			IWindowService windows = TabletGame.Boot();
			var achievements = ServiceLocator.Instance.GetService<AchievementService>().Achievements;
			// Home is opened explicitly, since the boot leaves navigation focused.
			TabletGame.Open( WindowID.Main.Home );

			TabletGame.Play( "tap UI/HomeTabletWindow/BlockAchievements" );

			AchievementGUI[] entries = WindowID.Main.Achievements.GetWindow<AchievementsTabletWindow>().GetComponentsInChildren<AchievementGUI>();
			Assert.Equal( achievements.Count, entries.Length );
			// The entries are compared by index, so their order must match the service's list.
			for( int i = 0; i < entries.Length; i++ )
			{
				Assert.Equal( achievements[i].DisplayName, entries[i].transform.Find( "nameText" ).GetComponent<UnityEngine.UI.Text>().text );
				Assert.Equal( AchievementGUIState.InProgress, entries[i].State );
			}
			TabletGame.Play( "tap UI/TabletHeaderWindow/backButton" );
			Assert.Equal( WindowID.Main.Home, windows.FocussedWindow.ID );
		}
	}
}
