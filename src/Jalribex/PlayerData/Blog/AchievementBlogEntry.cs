/*
 * Records an earned achievement as a blog entry. Only the achievement's ID is serialized. The
 * Achievement object is either passed to the constructor or looked up by that ID through the
 * achievement service on first read.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Gameplay.Achievements;

namespace Pelsara.Jalribex.PlayerData.Blog
{
  using UI.UIKit;
  using UnityEngine;
  using Utils;

  [System.Serializable]
  public class AchievementBlogEntry : BlogEntry
  {
    private static ServiceReference<AchievementService> achievementService;

    [SerializeField]
    private string achievementID;

    /// <summary>
    /// Cache for the Achievement property; it is left empty when the entry is rebuilt from
    /// serialized data.
    /// </summary>
    private Achievement achievement;

    public AchievementBlogEntry(Achievement achievement)
    {
      achievementID = achievement.ID;
      this.achievement = achievement;
    }

    public Achievement Achievement
    {
      get
      {
        // Resolves the achievement lazily by ID, so the achievement service must be available
        // before this property is first read on a loaded entry.
        if (achievement == null)
        {
          achievement = achievementService.Reference.GetAchievementById(achievementID);
        }

        return achievement;
      }
    }

    public override EntryType Type
    {
      get { return EntryType.Achievement; }
    }

    public override UiKitConfiguration.ColorTheme Theme
    {
      get { return UiKitConfiguration.ColorTheme.Green; }
    }
  }
}
