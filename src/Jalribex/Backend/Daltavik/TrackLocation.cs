/*
 * Names the screens, pop-ups and flows that a tracked event can come from. Members are numbered by
 * position from zero, so inserting a member shifts every later number.
 */
namespace Pelsara.Jalribex.Backend.Daltavik
{
	public enum TrackLocation
	{
		TweakPanel,
		StartUp,
		Tutorial,
		ConvertHardToSoftCurrencyPopUp,
		Shop,
		TabletHomeScreen,
		RewardScreen,
		DinnerPartyScreen,
		SkipDinnerPartyTimer,
		MysteryBagPopUp,
		RecipeScreen,
		SkipTimerPopUp,
		RestorePurchase,
		PurchaseSeatPopUp,
		BuyIngredientBagPopUp,
		BuyDishSlotPopUp,
		GuestInviteScreen,
		QuestScreen,
		TableScreen,
		BuyUtensilPopUp,
		RefillStarsPopUp,
		AchievementsScreen,
		DailyChallengeScreen,
		DishInventoryScreen,
		BuyInventoryDishSlotPopUp
	}
}
