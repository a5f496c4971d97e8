/*
 * A home-screen tablet block that opens the achievements window when clicked. Each time its window
 * is shown, it lights a notification icon if any achievement is complete but its reward has not
 * yet been given.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Gameplay.Achievements;
using UnityEngine.EventSystems;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
    public class TabletBlockAchievements : TabletBlockBase, IOnWindowShow
    {
        static ServiceReference<AchievementService> achievementService;

        [SerializeField]
        NotificationIconGUI notificationIcon;

        public override void OnPointerClick(PointerEventData eventData)
        {
            base.OnPointerClick(eventData);

            windowService.Reference.Open((WindowID)WindowID.Main.Achievements, false);
        }

        public void OnWindowShow()
        {
            var achievements = achievementService.Reference.Achievements;

            bool notify = false;
            // The loop stops at the first match; an empty list leaves the icon hidden.
            for (int i = 0; i < achievements.Count; i++)
            {
                if (achievements[i].IsComplete == true && achievements[i].IsRewardGiven == false)
                {
                    notify = true;
                    break;
                }
            }

            notificationIcon.Visible = notify;
        }
    }
}
