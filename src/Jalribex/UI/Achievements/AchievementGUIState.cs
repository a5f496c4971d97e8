/*
 * Achievement display states; None, value 0, is the default before another is set.
 */
namespace Pelsara.Jalribex.UI.Achievements
{
    public enum AchievementGUIState
    {
        None, Collected, ReadyToBeCollected, InProgress
    }
}
