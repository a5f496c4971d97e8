/*
 * Kinds of objectives, from cooking and minigame goals to social actions and quests. Members are
 * numbered by position, so reordering them changes the number of every moved member.
 */
namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public enum ObjectiveType
	{
		CookFoodType, 
		CookFromCuisine, 
		CookingCraze, 
		CookRecipe, 
		Earn3StarsInMinigame, 
		FulfillFoodPreference, 
		PlayMinigame, 
		ThrowDinnerParty,
		DailyChallenge,
		FulfillAllPreferences,
		CookDifferentDishesWithARatingOfCuisine,
		CookAnything,
		SendSeasoning,
		SendGiftBox,
		ConnectWithFacebook,
		CompleteDailyChallenges,
        CookRecipeWithMastery,
		RecipeQuest,
		CuisineQuest
	}
}
