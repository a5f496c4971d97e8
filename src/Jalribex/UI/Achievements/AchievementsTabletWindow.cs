/*
 * The tablet window for achievements. Once the window is initialized, it waits for the achievement
 * service to reach the Ready state and then fills its list with the local player's achievements.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Tablet;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Achievements
{
	public class AchievementsTabletWindow : TabletContentWindow, IOnWindowInitialized
	{
		[SerializeField]
		private AchievementGUIs achievementGuIs;

		protected override Localizations.LocalizationKey WindowTitleLocalizationKey
		{
			get { return Localizations.LocalizationKeys.TabletWindowAchievements; }
		}

		private readonly ServiceReference<AchievementService> achievementService = new ServiceReference<AchievementService>();

		public void OnWindowInitialized(Framework.UserInterface.Window window)
		{
			// The list is populated only when the service reports Ready, not at the moment the
			// window is initialized.
			achievementService.WaitForInstance(OnAchievementServiceReady, ServiceInstanceState.Ready);
		}

		private void OnAchievementServiceReady(AchievementService instance)
		{
			achievementGuIs.Populate(LocalPlayer.Instance.Achievements);
		}
	}
}
