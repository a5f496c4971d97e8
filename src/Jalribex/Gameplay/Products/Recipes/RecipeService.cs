/*
 * Runs the recipes the player is cooking at the same time, each in one of a fixed number of slots,
 * and turns the events of each recipe controller into game-wide recipe events. Starting a recipe
 * consumes an ingredient bag, claims a free slot, subscribes to the controller's events and
 * focuses it. Completion reverses this: it unsubscribes, frees the slot, unloads the recipe's
 * assets and moves focus to the first recipe still running. The running recipes and the slot usage
 * array are written to and restored from save data. Debug tweak actions that start recipes are
 * registered once the service's dependencies are ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Jalribex.Loading;
using Pelsara.Jalribex.Notifications;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{

    [TweakableClass("Recipe")]
    [DependsOn(typeof(LocalPlayer))]
    public sealed class RecipeService : AsyncService<RecipeService>
    {
		/// <summary>
		/// Size of the slot usage array; the player's unlocked slot count is only honoured up to
		/// this value.
		/// </summary>
		public const int MAX_SIMULTANEOUS_RECIPE_COUNT = 3;
		
		private ServiceReference<GameStateMachine> gameStateMachine;
        private static RecipeService instance;
        private ServiceReference<SaraNotificationService> notificationService;
        private RecipeController focusedRecipeController;
        /// <summary>
        /// Index is a slot ID; true means a running recipe occupies that slot. A load replaces this
        /// array with the saved one.
        /// </summary>
        private bool[] recipeSlotUsage = new bool[MAX_SIMULTANEOUS_RECIPE_COUNT];
        private List<RecipeController> runningRecipes = new List<RecipeController>(MAX_SIMULTANEOUS_RECIPE_COUNT);

        public RecipeService()
        {
            // Setup continues in OnDependenciesReady once LocalPlayer is available, because the
            // slot count is read from it.
            this.WaitForDependencies(OnDependenciesReady);
        }
        
        public static RecipeService Instance
        {
            get
            {
                // Resolved lazily from the service locator and cached in the static field on first
                // read.
                if (null == instance) instance = default(ServiceReference<RecipeService>).Reference;
                return instance;
            }
        }

        void OnDependenciesReady()
        {
            if(TweakPanel.BuildHasTweakPanel)
            {
                TweakPanel.RegisterTweakableObject(this);

                for(int i = 0; i < Recipe.Values.Count; i++)
                {
                    Recipe recipe = Recipe.Values[i];
					
                    if(!recipe.IsAvailable) continue;

                    // recipe is declared inside the loop, so each lambda captures its own recipe
                    // rather than the last one.
                    TweakPanel.AddTweakAction(this, () => { StartRecipeFromTweakPanel(recipe); }, "Start " + recipe.DisplayName + " recipe", DoAfterAction.Refresh);
                }
            }

            // Readiness is reported one frame after setup rather than right away.
            Routine.WaitForNumberOfFrames(1, ReportServiceReady);
        }

        public RecipeController StartRecipeFromTweakPanel(Recipe recipe)
        {
			// Grants one Level1 bag so that the Consume call in StartNewRecipe has a bag to take.
			// The bag is granted before the slot check, so it is kept if no slot is free and null
			// is returned.
			IngredientBagItem lightBag = Pelsara.Jalribex.Backend.Daltavik.Items.Item<IngredientQualityType, IngredientBagItem>.GetItem(IngredientQualityType.Level1);
			lightBag.Obtain(1, "Start recipe from tweakpanel", TrackLocation.TweakPanel);
			
            var selectedRecipe = new SelectedRecipe(recipe, IngredientQualityType.Level1, RecipeCompletionStatus.InProgress);
			
            return StartNewRecipe(selectedRecipe);
        }

        public RecipeController FocusedRecipeController
        {
            get
            {
                return focusedRecipeController;
            }
        }

        public bool HasRunningRecipes
        {
            get
            {
                return runningRecipes.Count > 0;
            }
        }

        public IList<RecipeStep> GetInProgressRecipeSteps()
        {
            List<RecipeStep> inProgressSteps = new List<RecipeStep>();

            for (int i = 0; i < runningRecipes.Count; i++)
            {
                inProgressSteps.AddRange(runningRecipes[i].GetInProgressRecipeSteps());
            }

            return inProgressSteps;
        }

        /// <summary>
        /// A read-only version of the list of running recipes.
        /// </summary>
        public IList<RecipeController> RunningRecipes
        {
            get
            {
                return runningRecipes.AsReadOnly();
            }
        }

        public bool HasFocusedRecipe
        {
            get { return focusedRecipeController != null; }
        }

        public static int RecipeSlotCount
        {
            // The player's unlocked slot count, which may differ from
            // MAX_SIMULTANEOUS_RECIPE_COUNT.
            get { return LocalPlayer.Instance.Locks.RecipeSlotCount.Value; }
        }
		
		public RecipeController GetRecipeControllerByID(string id)
		{
			return runningRecipes.FirstOrDefault(rr => rr.ID == id);
		}

        public RecipeController StartNewRecipe(SelectedRecipe selectedRecipe)
        {
            // Returns null rather than starting a recipe when every unlocked slot is taken.
            if(!CanStartNewRecipe)
                return null;

            return StartNewRecipe(selectedRecipe, GetFreeSlotID());
        }

        private int GetFreeSlotID()
        {
            // The search is capped at the array length: with 5 unlocked slots, only indices 0 to 2
            // are checked. Returns the lowest free index, or -1 when none is free.
            for(int i = 0; i < Math.Min(RecipeSlotCount, recipeSlotUsage.Length); i++)
            {
                bool usage = recipeSlotUsage[i];

                if(!usage)
                {
                    return i;
                }
            }

            return -1;
        }
        
		public RecipeController StartNewRecipe(SelectedRecipe selectedRecipe, int targetSlotID)
        {
            if(!CanStartNewRecipe)
            {
                Debug.LogError("No slots available");
                return null;
            }
			
			// The bag of the chosen quality is consumed before the controller exists, so the cost
			// is paid as soon as the start goes through.
			Item<IngredientQualityType, IngredientBagItem>.GetItem(selectedRecipe.IngredientQuality).Consume("Starting recipe " + selectedRecipe.Recipe.DisplayName, TrackLocation.RecipeScreen);
			
            RecipeController recipeController = new RecipeController(selectedRecipe, targetSlotID);
            RegisterRecipeController(recipeController);

            // Global loadables are loaded here only when the tweak panel is open and the main
            // window is shown.
            if (TweakPanel.IsOpen && WindowID.Main.Navigation.GetWindow().State == WindowState.Shown)
            {
                GlobalLoadables.Load();
            }

            DispatchOnNewRecipeStartedEvent(recipeController);

            notificationService.Reference.RegisterForNotifications();
            // The slot is marked as used only after the start event and the notification
            // registration.
            recipeSlotUsage[targetSlotID] = true;

            // A newly started recipe always takes the focus.
            SetFocusedRecipe(recipeController);
            return recipeController;
        }

        public bool CanStartNewRecipe
        {
            // Compares the running count with the unlocked slot count, not with the usage array.
            get { return runningRecipes.Count < RecipeSlotCount; }
        }

        public int FreeRecipeSlotCount
        {
            // Example: with 3 unlocked slots and 1 recipe running, this gives 2.
            get { return RecipeSlotCount - runningRecipes.Count; }
        }

        void FocusNextRecipe()
        {
            // Picks the first recipe in start (or load) order; focus is left unchanged when
            // nothing is running.
            RecipeController recipeController = runningRecipes.FirstOrDefault();

            if(recipeController == null)
                return;

            SetFocusedRecipe(recipeController);
        }

        public void SetFocusedRecipe(RecipeController targetRecipeController)
        {
            // Focus is compared by slot ID, so focusing a controller in the already focused slot
            // dispatches no change event.
            if(focusedRecipeController != null && object.Equals(focusedRecipeController.SlotID, targetRecipeController.SlotID))
            {
                return;
            }

            RecipeController previousRecipeController = null;

            if (focusedRecipeController != null)
            {
                previousRecipeController = focusedRecipeController;
            }

            focusedRecipeController = targetRecipeController;

            // Listeners receive null as the previous controller when nothing was focused before.
            Events.Recipes.Focussed.OnChanged.Dispatch(previousRecipeController, focusedRecipeController);
        }

        void RegisterRecipeController(RecipeController recipeController)
        {
            // Each controller added here must later go through OnCompleteRecipe, which removes it
            // and undoes these five subscriptions.
            runningRecipes.Add(recipeController);

            if (TweakPanel.BuildHasTweakPanel)
            {
                TweakPanel.RegisterTweakableObject(recipeController);
            }

            recipeController.OnCompletedEvent += OnCompleteRecipe;
            recipeController.OnRecipeStepCompletedEvent += OnRecipeStepComplete;
            recipeController.OnRecipeStepStartedEvent += DispatchOnRecipeStepStartedEvent;
            recipeController.OnRecipeStepSuspendedEvent += DispatchOnRecipeStepSuspendedEvent;
            recipeController.OnRecipeStepResumedEvent += DispatchOnRecipeStepResumedEvent;
        }

        void OnRecipeStepComplete(RecipeController recipeController, RecipeStep recipeStep)
        {
            DispatchOnRecipeStepCompletedEvent(recipeController, recipeStep);

            // The general step event is always sent; the focused variant is sent in addition only
            // for the focused recipe.
            if (object.Equals(recipeController, FocusedRecipeController))
            {
                DispatchOnFocusedRecipeStepComplete(recipeStep);
            }
        }
        
        void DispatchOnFocusedRecipeStepComplete(RecipeStep recipeStep)
        {
            Events.Recipes.Focussed.OnStepCompleted.Dispatch(recipeStep);
        }

        private void DispatchOnRecipeStepResumedEvent(RecipeController recipeController, RecipeStep recipeStep)
        {
            Events.Recipes.OnStepResumed.Dispatch(recipeController, recipeStep);
        }

        void DispatchOnNewRecipeStartedEvent(RecipeController recipeController)
        {
            Events.Recipes.OnStartNew.Dispatch(recipeController);
        }
        
        void OnCompleteRecipe(RecipeController recipeController)
        {
            // Unsubscribes the same five handlers that RegisterRecipeController added, so the
            // finished controller no longer reaches this service.
            recipeController.OnCompletedEvent -= OnCompleteRecipe;
            recipeController.OnRecipeStepCompletedEvent -= OnRecipeStepComplete;
            recipeController.OnRecipeStepStartedEvent -= DispatchOnRecipeStepStartedEvent;
            recipeController.OnRecipeStepSuspendedEvent -= DispatchOnRecipeStepSuspendedEvent;
            recipeController.OnRecipeStepResumedEvent -= DispatchOnRecipeStepResumedEvent;

            runningRecipes.Remove(recipeController);
            // Frees the slot for GetFreeSlotID and for the next save.
            recipeSlotUsage[recipeController.SlotID] = false;

            if (object.Equals(recipeController, focusedRecipeController))
            {
                DispatchOnFocusedRecipeComplete();
            }

            // Focus is cleared even when another recipe was focused, so FocusNextRecipe then moves
            // the focus to the first running recipe, with null as the previous controller.
            focusedRecipeController = null;

            TweakPanel.UnregisterTweakableObject(recipeController);
            // Assets are unloaded before the completed event is dispatched.
            UnloadRecipe(recipeController);
            DispatchOnRecipeCompletedEvent(recipeController);

            FocusNextRecipe();
        }
		
		void UnloadRecipe(RecipeController recipeController)
		{
			recipeController.Recipe.Unload();
            UnloadUnusedAssets();
		}

        [TweakAction]
        void UnloadUnusedAssets()
        {
            Resources.UnloadUnusedAssets();
        }

        void DispatchOnFocusedRecipeComplete()
        {
            Events.Recipes.Focussed.OnCompleted.Dispatch();
        }

        void DispatchOnRecipeCompletedEvent(RecipeController recipeController)
        {
            Events.Recipes.OnCompleted.Dispatch(recipeController);
        }

        void DispatchOnRecipeStepStartedEvent(RecipeController recipeController, RecipeStep recipeStep)
        {
            Events.Recipes.OnStepStarted.Dispatch(recipeController, recipeStep);
        }

        void DispatchOnRecipeStepCompletedEvent(RecipeController recipeController, RecipeStep recipeStep)
        {
            Events.Recipes.OnStepCompleted.Dispatch(recipeController, recipeStep);
        }

        void DispatchOnRecipeStepSuspendedEvent(RecipeController recipeController, RecipeStep recipeStep)
        {
            Events.Recipes.OnStepSuspended.Dispatch(recipeController, recipeStep);
        }

        public bool StartAnyOfTheseMinigames(List<MinigameID> minigameIDs)
        {
            for (int i = 0; i < runningRecipes.Count; i++)
            {
                // Tries the recipes in order and stops at the first one that starts a minigame, so
                // at most one is started.
                if (runningRecipes[i].StartAnyOfTheseMinigames(minigameIDs))
                {
                    return true;
                }
            }

            return false;
        }
        
        public bool StartsAnyOfTheseMinigames(List<MinigameID> minigameIDs)
        {
            for (int i = 0; i < runningRecipes.Count; i++)
            {
                if (runningRecipes[i].StartsAnyOfTheseMinigames(minigameIDs))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsEnvironmentButtonUsed(EnvironmentButtonID id)
        {
            for (int i = 0; i < runningRecipes.Count; i++)
            {
                IList<RecipeStep> recipeSteps = runningRecipes[i].AvailableRecipeSteps;

                for (int j = 0; j < recipeSteps.Count; j++)
                {
                    // Matches any available step of any running recipe, whatever the step's state.
                    if (recipeSteps[j].MinigameID.EnvironmentButtonID == id) return true;
                }
            }

            return false;
        }
        
        public bool IsEnvironmentButtonUsedInPassive(EnvironmentButtonID id)
        {
            for (int i = 0; i < runningRecipes.Count; i++)
            {
                IList<RecipeStep> recipeSteps = runningRecipes[i].AvailableRecipeSteps;

                for (int j = 0; j < recipeSteps.Count; j++)
                {
                    if (recipeSteps[j].MinigameID.EnvironmentButtonID == id)
                    {
                        // Counts the button only when the matching step is already in progress.
                        if (recipeSteps[j].State == RecipeStepState.InProgress)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Restores state saved by SaveTo. Null data or a null recipe list leaves the service
        /// unchanged. Controllers are loaded one after another, each finishing its load before it
        /// is registered. No start event is sent and no bag is consumed for them.
        /// </summary>
        public IEnumerator LoadFromEnumerator(RecipeServiceData data)
        {
            if (data == null)
            {
                yield break;
            }

            if (data.runningRecipes == null)
            {
                yield break;
            }

            // Uses the saved array itself, so the slot flags come from the save and are not
            // recalculated from the loaded controllers.
            recipeSlotUsage = data.recipeSlotsUsage;

            for (int i = 0; i < data.runningRecipes.Count; i++)
            {
                var controller = new RecipeController();
                yield return controller.LoadFromEnumerator(data.runningRecipes[i]);
                RegisterRecipeController(controller);
            }

            if (HasRunningRecipes)
            {
                FocusNextRecipe();
            }

            GlobalLoadables.Load();
        }

        public void SaveTo(ref RecipeServiceData data)
        {
            if (data == null)
            {
                data = new RecipeServiceData();
            }

            if (data.runningRecipes == null)
            {
                data.runningRecipes = new List<RecipeControllerData>();
            }

            // The saved list is sized to match the running recipes, and each entry is filled by
            // index in the same order.
            data.runningRecipes.Resize(runningRecipes.Count);
            // The array reference is stored, not copied, so the save data and this service share
            // it until one of them replaces it.
            data.recipeSlotsUsage = recipeSlotUsage;

            for (int i = 0; i < runningRecipes.Count; i++)
            {
                runningRecipes[i].SaveTo(data.runningRecipes[i]);
            }
        }

        public void ClearRecipes()
        {
            // Clearing is refused while a minigame is running.
            if (gameStateMachine.Reference.CurrentState is InMinigameState)
            {
                Debug.LogError("Currently in minigame");
                return;
            }

            while (runningRecipes.Count > 0)
            {
                // Always completes index 0; the loop only ends because each ForceComplete leads to
                // OnCompleteRecipe removing that controller from runningRecipes.
                runningRecipes[0].ForceComplete();
            }
        }
		
		public bool ShouldLoadRandomIngredientsForRecipe(Recipe recipe)
		{
			for (int i = 0; i < runningRecipes.Count; i++) {
				RecipeController recipeController = runningRecipes[i];
				// True only when a running instance of this recipe has ingredient sorting as its
				// first available step; recipes with no available steps are skipped.
				if (recipeController.Recipe == recipe && recipeController.AvailableRecipeSteps.Count > 0 && recipeController.AvailableRecipeSteps.First().MinigameID == MinigameID.IngredientSorting) {
					return true;
				}
			}
			return false;
		}
    }
}
