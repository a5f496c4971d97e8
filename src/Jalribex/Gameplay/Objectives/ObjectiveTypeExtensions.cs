/*
 * Maps ObjectiveType values to objective instances and to a per-type flag. CreateObjective only
 * constructs an empty object of the matching class. The caller still has to call Initialize with
 * settings, or rely on deserialization, before the objective reads settings or listens to events.
 * AllowMultipleQuests returns the per-type flag on whether multiple quests of a type are
 * permitted.
 */
using System;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public static class ObjectiveTypeExtensions
    {
        /// <summary>
        /// Every listed case returns a new instance, so two calls never share state.
        /// </summary>
        public static Objective CreateObjective(this ObjectiveType type)
        {
            switch (type)
            {
                case ObjectiveType.CuisineQuest:
                    return new QuestCuisineObjective();
                case ObjectiveType.RecipeQuest:
                    return new QuestRecipeObjective();
                case ObjectiveType.CookFoodType:
                    return new CookFoodTypeObjective();
                case ObjectiveType.CookFromCuisine:
                    return new CookFromCuisineObjective();
                case ObjectiveType.CookingCraze:
                    return new CookingCrazeObjective();
                case ObjectiveType.CookRecipe:
                    return new CookRecipeObjective();
                case ObjectiveType.Earn3StarsInMinigame:
                    return new Earn3StarsInMinigameObjective();
                case ObjectiveType.FulfillFoodPreference:
                    return new FulfillFoodPreferencesObjective();
                case ObjectiveType.PlayMinigame:
                    return new PlayMinigameObjective();
                case ObjectiveType.ThrowDinnerParty:
                    return new ThrowDinnerPartyObjective();
                case ObjectiveType.DailyChallenge:
                    return new DailyChallengeObjective();
                case ObjectiveType.FulfillAllPreferences:
                    return new FulfillAllPreferencesObjective();
                case ObjectiveType.CookDifferentDishesWithARatingOfCuisine:
                    return new CookDifferentDishesWithARatingOfCuisineObjective();
                case ObjectiveType.CookAnything:
                    return new CookAnythingObjective();
                case ObjectiveType.SendSeasoning:
                    return new SendSeasoningObjective();
                case ObjectiveType.SendGiftBox:
                    return new SendGiftBoxObjective();
                case ObjectiveType.ConnectWithFacebook:
                    return new ConnectWithFacebookObjective();
                case ObjectiveType.CompleteDailyChallenges:
                    return new CompleteDailyChallengesObjective();
                case ObjectiveType.CookRecipeWithMastery:
                    return new CookRecipeWithMasteryObjective();
            }
            // Any type without a case ends here with an ArgumentException naming the type.
            throw new ArgumentException("Unknown quest type: " + type);
        }

        public static bool AllowMultipleQuests(this ObjectiveType type)
        {
            // Only Earn3StarsInMinigame is excluded; every other value returns true, including
            // ones without a CreateObjective case.
            switch (type)
            {
                case ObjectiveType.Earn3StarsInMinigame:
                    return false;
                default:
                    return true;
            }
        }
    }
}
