
/*
 * Item actions, including timer skips counted per half minute or per hour.
 */
namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public enum ActionType
	{
		RefreshGuests,
		RefreshQuests,
		SkipTimerPerHalfMinute,
		SkipTimerPerHour,
		RefillStars
	}
}
