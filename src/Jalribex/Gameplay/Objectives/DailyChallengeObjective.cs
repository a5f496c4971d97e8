/*
 * Daily challenge made of several recipes, each marked done once cooked. GenerateContent fills
 * recipeToCompletion with a shuffled subset of available recipes, all set to false. Callers must
 * then register each running cook through SetController, because a completion is credited only by
 * looking up the controller's ID in controllerToRecipe. Each credited completion marks its recipe
 * true and fires the progress event, which also fires completion when every recipe is done, and it
 * may queue a more-apps ad once the tutorial has been played.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Framework.Core;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class DailyChallengeObjective : Objective
    {
        [SerializeField]
        private int recipeCount;
        /// <summary>
        /// Keys are the chosen recipes; a value turns true when that recipe has been cooked for
        /// this challenge.
        /// </summary>
        [SerializeField]
        private Dictionary<Recipe, bool> recipeToCompletion = new Dictionary<Recipe, bool>();
        /// <summary>
        /// Maps a recipe controller's ID to the recipe it is cooking; filled only by SetController.
        /// </summary>
        [SerializeField]
        private Dictionary<string, Recipe> controllerToRecipe = new Dictionary<string, Recipe>();

        private ServiceReference<SpilService> spilService;

        /// <summary>
        /// Cached copy of the recipe keys, built on the first read of Recipes.
        /// </summary>
        private Recipe[] recipes;

        public IList<Recipe> Recipes
        {
            get
            {
                if (recipes == null)
                {
                    recipes = recipeToCompletion.Keys.ToArray();
                }
                return recipes;
            }
        }

        public ObjectiveState GetState(Recipe recipe)
        {
            bool isComplete;
            // A recipe outside the challenge also reports Ready.
            if (recipeToCompletion.TryGetValue(recipe, out isComplete))
            {
                if (isComplete) return ObjectiveState.Complete;
                // A registered controller for a recipe that is not yet done means a cook is under
                // way.
                if (controllerToRecipe.ContainsValue(recipe)) return ObjectiveState.InProgress;
                return ObjectiveState.Ready;
            }
            return ObjectiveState.Ready;
        }

        public override bool HasProgress
        {
            get
            {
                return true;
            }
        }

        public override bool IsCompleted
        {
            get
            {
                // All over an empty dictionary is true, so a challenge with no recipes counts as
                // completed.
                return recipeToCompletion.Values.All(value => value);
            }
        }
        public override string Description
        {
            get { return null; }
        }
        public override float Progress
        {
            get
            {
                // Divides by the configured recipeCount rather than the number of entries: 2 done
                // of 3 gives about 0.67.
                return (float)recipeToCompletion.Values.Count(value => value) / recipeCount;
            }
        }

        public void SetController(RecipeController controller)
        {
            // Dictionary.Add throws on a repeated controller ID, so each controller can be
            // registered once.
            controllerToRecipe.Add(controller.ID, controller.Recipe);
        }

        public override ObjectiveType Type { get { return ObjectiveType.DailyChallenge; } }
        protected override void GenerateContent()
        {
            // Generate a random selection of recipes
            List<Recipe> availableRecipes = Recipe.Values.Where(r => r.IsAvailable).ToList();
            availableRecipes.Shuffle();
            // If fewer recipes are available than recipeCount, all of them are kept and the
            // challenge holds fewer entries than the configured count.
            if (availableRecipes.Count > recipeCount)
            {
                availableRecipes.RemoveRange(recipeCount, availableRecipes.Count - recipeCount);
            }
            recipeToCompletion.Clear();
            for (int i = 0; i < availableRecipes.Count; ++i)
            {
                recipeToCompletion[availableRecipes[i]] = false;
            }
        }

        protected override void ReadSettings(Sheets.ObjectiveSettings settings)
        {
            recipeCount = settings.Amount;
        }

        protected override void RegisterEvents()
        {
            Events.Recipes.OnCompleted += OnRecipeCompleted;
        }

        protected override void UnregisterEvents()
        {
            Events.Recipes.OnCompleted -= OnRecipeCompleted;
        }

        private void OnRecipeCompleted(RecipeController controller)
        {
            // Completions of recipes outside the challenge are ignored before the controller
            // lookup.
            if (!recipeToCompletion.ContainsKey(controller.Recipe)) return;
            UpdateRecipeProgress(controller.ID);
        }

        private IEnumerator ShowMoreAppsEnumerator()
        {
            // Waits until the home window is shown when no recipe is running, and otherwise until
            // the navigation window is shown; only then is the ad requested.
            if (!RecipeService.Instance.HasRunningRecipes)
            {
                yield return WindowID.Main.Home.GetWindow().WaitForShown();
            }
            else
            {
                yield return WindowID.Main.Navigation.GetWindow().WaitForShown();
            }
            spilService.Reference.Ads.ShowMoreAppsAd(AdReason.MoreApps, ShowMoreAdsCallback);
        }

        private void ShowMoreAdsCallback(bool success)
        {
        }

        private void UpdateRecipeProgress(string controllerID)
        {
            Recipe recipe;
            // A controller that was never passed to SetController credits nothing, even if its
            // recipe belongs to the challenge.
            if(controllerToRecipe.TryGetValue(controllerID, out recipe))
            {
                recipeToCompletion[recipe] = true;
                DispatchProgressUpdatedEvent();
                // The ad coroutine starts only for players who have played the tutorial; progress
                // is recorded either way.
                if (LocalPlayer.Instance.HasPlayedTutorial())
                    Routine.Start(ShowMoreAppsEnumerator());
            }
        }
        public override string ToString()
        {
            var result = Type + " - ";
            for (int idx = 0; idx < Recipes.Count; idx++)
            {
                // Each recipe is written followed by [X] when done and [ ] when not.
                result += Recipes[idx] + "[";
                if (recipeToCompletion[Recipes[idx]])
                {
                    result += "X";
                }
                else
                {
                    result += " ";
                }
                result += "] ";
            }
            return result;
        }

        public override void TestAddProgress()
        {
            // Credits the first registered controller whose recipe is not yet done; break stops
            // after one, so each call adds at most one recipe.
            foreach (string controllerID in controllerToRecipe.Keys)
            {
                if(!recipeToCompletion[controllerToRecipe[controllerID]])
                {
                    UpdateRecipeProgress(controllerID);
                    break;
                }
            }
        }
    }
}
