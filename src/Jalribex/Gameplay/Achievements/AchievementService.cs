/*
 * Builds the player's achievement list from an AchievementsSheet and turns achievement callbacks
 * into events, saves and notifications. When dependencies are ready, it has LocalPlayer clean its
 * achievements against the sheet. For each sheet row it then reuses the stored achievement or
 * registers a new one, reinitializes it with the row index as its order and attaches itself. Only
 * after that does it report itself ready to the ServiceLocator.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.GameActivities;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Loading;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Phone.Notification;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Achievements
{
    [TweakableClass("Objectives")]
    [DependsOn(typeof(LocalPlayer), typeof(SaraGameActivitiesService))]
    public class AchievementService : MonoBehaviour, IAsyncService
    {
        #region Public Methods

        [SerializeField]
        private AchievementsSheet achievementsSheet;

        /// <summary>
        /// Becomes true only after every sheet row has been processed. Until then IsServiceReady is
        /// false.
        /// </summary>
        private bool isServiceReady;

        public bool IsServiceReady
        {
            get
            {
                return   this.isServiceReady;
            }
        }

        [TweakableField(TweakFlag.ReadOnly)]
        public IList<Achievement> Achievements
        {
            get
            {
                // Returns null instead of throwing when no local player exists yet.
                return LocalPlayer.Instance != null ? LocalPlayer.Instance.Achievements : null;
            }
        }

        public Achievement GetAchievementById(string id)
        {
            // Unlike Achievements, this calls LocalPlayer.Instance without a null check.
            return LocalPlayer.Instance.GetAchievementById(id);
        }
        #endregion

        #region Monobehaviour Methods

        private void Start()
        {
            this.WaitForDependencies(this.OnDependenciesReady);
        }

        #endregion

        #region Init

        private void OnDependenciesReady()
        {
            LocalPlayer.Instance.CleanAchievements(achievementsSheet);
            
            for (int i = 0; i < achievementsSheet.Count; i++)
            {
                Achievement achievement = this.GetAchievementById(achievementsSheet[i].Id);

                // A stored achievement without a reward box is replaced by a fresh one, which
                // starts again with a new objective.
                if (achievement == null || achievement.RewardBox == null)
                {
                    achievement = new Achievement();
                    // The sheet index i becomes the achievement's Order.
                    achievement.Initialize(achievementsSheet[i], i);
                    LocalPlayer.Instance.RegisterAchievement(achievement);
                }
                else
                {
                    // Update data that can change over upgrades
                    achievement.Initialize(achievementsSheet[i], i);
                }

                // Every achievement, new or reused, gets this service so its progress and
                // completion callbacks can reach it.
                achievement.SetAchievementService(this);
            }
            this.isServiceReady = true;
            ServiceLocator.Instance.ReportInstanceReady<AchievementService>(this);
        }

        #endregion


        #region Event handling

        /// <summary>
        ///     Invoked by the achievement class when the progress updates
        /// </summary>
        /// <param name="achievement">Achievement.</param>
        internal void HandleProgressUpdated(Achievement achievement)
        {
            Debug.Log("Achievement progress updated: " + achievement);
            Events.Achievements.OnProgressUpdated.Dispatch(achievement);
        }

        /// <summary>
        ///     Invoked by the achievement class when the achievement is completed
        /// </summary>
        /// <param name="achievement">Achievement.</param>
        internal void HandleAchievementCompleted(Achievement achievement)
        {
            Debug.Log("Achievement completed: " + achievement);
            // Completion is saved right away, before listeners run.
            LocalPlayer.Instance.SaveAsync(false);
            Events.Achievements.OnCompleted.Dispatch(achievement);

            // Without a window service, the method returns here, so neither the phone notification
            // nor the blog entry is created.
            if (!ServiceLocator.Instance.IsServiceReady<IWindowService>())
            {
                return;
            }

            // Show realtime notification
            var notification = new PhoneNotification(LocalizationKeys.NotificationAchievement.Key, achievement.DisplayNameLocalizationKey, () =>
            {
                // The window service is resolved when the notification is tapped, not when it is
                // created.
                var windowService = new ServiceReference<IWindowService>();
                windowService.Reference.Open((WindowID)WindowID.Main.Achievements, false);
            });

            notification.SetAsAchievement();

            PhoneActionCenter.AddNotification(notification);

            // Add blog entry
            LocalPlayer.Instance.AddBlogEntry(new AchievementBlogEntry(achievement));
        }

        #endregion
    }
}
