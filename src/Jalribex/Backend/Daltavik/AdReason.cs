/*
 * Reasons an ad can be tied to, such as refreshing guests or quests.
 */
namespace Pelsara.Jalribex.Backend.Daltavik
{
	public enum AdReason
	{
		PassiveTimerReduction,
		RefreshGuests,
		RefreshQuests,
		MysteryIngredientBag,
		RefillStars,
		RewardBox,
		MoreApps
	}
}
