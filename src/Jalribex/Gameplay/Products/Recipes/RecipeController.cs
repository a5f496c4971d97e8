/*
 * Builds and runs the steps of one recipe placed in a slot. On construction the recipe's input
 * product tree becomes a list of RecipeStep objects: an ingredient-sorting step comes first and
 * every step with no other dependency depends on it, duplicate steps are merged where the minigame
 * can produce several outputs, and the steps are numbered. Steps are played through the minigame
 * service. Reports of a result or a suspension change a step's state and raise events, and once no
 * minigame step is Ready or InProgress the recipe is scored and finished. Saving and loading pair
 * each step with a RecipeStepData entry by index, so the rebuilt step order must match the saved
 * order.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Ingredients;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.StateMachine;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.UI.RecipeResults;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
    using Debug = UnityEngine.Debug;

    /// <summary>
    /// The TitleProperty string matches the private TweakPanelTitle property below, so keep the two
    /// in step if either is renamed.
    /// </summary>
    [TweakableClass("Recipe", TitleProperty = "TweakPanelTitle")]
    public class RecipeController
    {
        #region Events

        /// <summary>
        /// Started is raised when a Ready step is played and Resumed when a step in any other state
        /// is played. Completed is raised after a result is stored, and Suspended after a step is
        /// moved to InProgress.
        /// </summary>
        public event Action<RecipeController, RecipeStep> OnRecipeStepStartedEvent;
        public event Action<RecipeController, RecipeStep> OnRecipeStepResumedEvent;
        public event Action<RecipeController, RecipeStep> OnRecipeStepCompletedEvent;
        public event Action<RecipeController, RecipeStep> OnRecipeStepSuspendedEvent;
        /// <summary>
        /// Raised once the results window's callback runs, or straight away from ForceComplete.
        /// </summary>
        public event Action<RecipeController> OnCompletedEvent;
        #endregion

        private Recipe recipe;

        private readonly ServiceReference<IWindowService> windowService = Services.Get<IWindowService>();
        private readonly ServiceReference<MinigameService> minigameService = Services.Get<MinigameService>();
        private readonly ServiceReference<GameConfigService> gameConfigService = Services.Get<GameConfigService>();
        private readonly ServiceReference<ProgressionService> progressionService = Services.Get<ProgressionService>();


        /// <summary>
        /// All steps in creation order, with the ingredient-sorting step at index 0. The list index
        /// is what pairs each step with its saved RecipeStepData.
        /// </summary>
        private List<RecipeStep> recipeSteps;
        /// <summary>
        /// Built on the first read of RecipeSteps and not cleared anywhere in this class.
        /// </summary>
        private IList<RecipeStep> readOnlyRedRecipeSteps;

        /// <summary>
        /// The root dependency that steps with no other dependency are wired to, and the step that
        /// merging looks for.
        /// </summary>
        private RecipeStep ingredientsStep;

        private int slotID;
        /// <summary>
        /// A new GUID per constructed controller, restored by LoadData. Equals and GetHashCode rely
        /// only on this value.
        /// </summary>
        private string id;

        private RecipeScore score;
        private IngredientQualityType ingredientQuality;

        private string TweakPanelTitle
        {
            get
            {
                return "Recipe Controller: " + recipe.Name;
            }
        }

        public IList<RecipeStep> RecipeSteps
        {
            get
            {
                // Only steps with a minigame are exposed, wrapped read-only so callers cannot
                // change the step list through it.
                return readOnlyRedRecipeSteps ??
                       (readOnlyRedRecipeSteps = recipeSteps.Where(step => step.HasMinigame).ToList().AsReadOnly());
            }
        }

        public int SlotID
        {
            get
            {
                return slotID;
            }
        }

        public string ID
        {
            get
            {
                return id;
            }
        }

        public RecipeScore Score
        {
            get
            {
                return score;
            }
        }

        public IngredientQualityType IngredientQuality
        {
            get
            {
                return ingredientQuality;
            }
        }

        /// <summary>
        /// A snapshot array of the minigame steps that are Ready or InProgress. It keeps its
        /// contents until InvalidateAvailableRecipeStepCache clears it, even if step states change
        /// in the meantime.
        /// </summary>
        IList<RecipeStep> availableRecipeStepsCached;
        public IList<RecipeStep> AvailableRecipeSteps
        {
            get
            {
                if (availableRecipeStepsCached == null)
                {
                    availableRecipeStepsCached = GetAvailableRecipeSteps();
                }
                return availableRecipeStepsCached;
            }
        }

        /// <summary>
        /// After this call the next read of AvailableRecipeSteps rebuilds the list. HasStepsLeft,
        /// GetFirstReadyStep, HideStep, SkipStep and the StartAny methods all read that cached
        /// list.
        /// </summary>
        public void InvalidateAvailableRecipeStepCache() { availableRecipeStepsCached = null; }



        public Recipe Recipe
        {
            get
            {
                return recipe;
            }
        }

        public RecipeController(SelectedRecipe selectedRecipe, int targetSlotId)
        {
            // The recipe must be assigned before CreateSteps, because building the steps reads
            // recipe.Input and recipe.RequiredIngredients.
            ingredientQuality = selectedRecipe.IngredientQuality;

            recipe = selectedRecipe.Recipe;
            slotID = targetSlotId;
            id = Guid.NewGuid().ToString();

            CreateSteps();
        }

        /// <summary>
        /// Leaves recipe, id and the step list unset. LoadFromEnumerator has to run before other
        /// members are used.
        /// </summary>
        public RecipeController() { }

        #region Item Revealing

        /// <summary>
        /// Refused while the game state machine is in a minigame. Only a Ready or InProgress
        /// minigame step from the cached list can be hidden.
        /// </summary>
        public void HideStep(MinigameID minigameID)
        {
            if (GameStateMachine.Instance.CurrentState is InMinigameState)
            {
                Debug.LogWarning("Cannot hide steps inside minigame");
                return;
            }

            var stepToHide = AvailableRecipeSteps.FirstOrDefault(rs => rs.MinigameID == minigameID);
            if (stepToHide == null)
            {
                Debug.Log("Cannot hide any step");
                return;
            }

            stepToHide.SetState(RecipeStepState.Hidden);
        }

        /// <summary>
        /// Searches a fresh list of Hidden steps rather than the cache, and always restores the
        /// step as Ready, whatever state it was in before it was hidden.
        /// </summary>
        public void ShowStep(MinigameID minigameID)
        {
            if (GameStateMachine.Instance.CurrentState is InMinigameState)
            {
                Debug.LogWarning("Cannot show steps inside minigame");
                return;
            }

            var stepToShow = GetHiddenRecipeSteps().FirstOrDefault(rs => rs.MinigameID == minigameID);
            if (stepToShow == null)
            {
                Debug.Log("Cannot show any hidden step");
                return;
            }

            stepToShow.SetState(RecipeStepState.Ready);
        }

        #endregion

        #region Skipping steps
        /// <summary>
        /// Builds a result without playing the minigame. The integer Random.Range excludes its
        /// upper bound, so the first argument is 1 or 2, and the float overload returns a value
        /// from 0 to the maximum score inclusive. With maxResult the values are 3 and the full
        /// maximum score.
        /// </summary>
        public void SkipStep(MinigameID minigameID, bool maxResult = false)
        {
            if (GameStateMachine.Instance.CurrentState is InMinigameState)
            {
                Debug.LogWarning("Cannot skip steps inside minigame");
                return;
            }

            var stepToSkip = AvailableRecipeSteps.FirstOrDefault(rs => rs.MinigameID == minigameID);
            if (stepToSkip == null)
            {
                Debug.Log("Cannot skip any steps");
                return;
            }

            float maximumScore = 0;
            // maximumScore stays 0 for a step without a minigame, so the random score range
            // collapses to 0.
            if (stepToSkip.HasMinigame)
            {
                maximumScore = stepToSkip.MaximumScore;
            }

            if (!maxResult)
                ReportActionCompleted(stepToSkip,
                    new MinigameResult(UnityEngine.Random.Range(1, 3),
                        UnityEngine.Random.Range(0, maximumScore)));
            else
                ReportActionCompleted(stepToSkip,
                    new MinigameResult(3, maximumScore));
        }

        /// <summary>
        /// A tweak-panel action that skips the first Ready step in list order with a random result.
        /// InProgress steps are never picked here.
        /// </summary>
        [TweakAction]
        public void SkipStep()
        {
            if (GameStateMachine.Instance.CurrentState is InMinigameState)
            {
                Debug.LogWarning("Cannot skip steps inside minigame");
                return;
            }

            var stepToSkip = GetFirstReadyStep();
            if (stepToSkip == null)
            {
                Debug.Log("Cannot skip any steps");
                return;
            }

            float maximumScore = 0;
            if (stepToSkip.HasMinigame)
            {
                maximumScore = stepToSkip.MaximumScore;
            }

            ReportActionCompleted(stepToSkip, new MinigameResult(UnityEngine.Random.Range(1, 3), UnityEngine.Random.Range(0, maximumScore)));
        }

        [TweakAction]
        public void SkipAllSteps()
        {
            if (GameStateMachine.Instance.CurrentState is InMinigameState)
            {
                Debug.LogWarning("Cannot skip steps inside minigame");
                return;
            }

            // The loop ends only when GetFirstReadyStep finds no Ready step, so each SkipStep must
            // remove the skipped step from AvailableRecipeSteps.
            while(GetFirstReadyStep() != null)
            {
                SkipStep();
            }
        }

        private RecipeStep GetFirstReadyStep()
        {
            return AvailableRecipeSteps.FirstOrDefault(p => p.State == RecipeStepState.Ready);
        }

        #endregion

        #region Init
        /// <summary>
        /// The order of these calls matters. The ingredient step is created first so it sits at
        /// index 0. Conversion adds each product after its dependencies, and wiring must happen
        /// before merging because merging checks each step's Dependencies. Numbering comes last so
        /// the numbers stay contiguous after merged steps are removed.
        /// </summary>
        private void CreateSteps()
        {
            recipeSteps = new List<RecipeStep>();

            CreateIngredientSortingStep();

            ConvertMinigameProductToStep(recipe.Input);
            SetupStepDependencies();

            CombineRecipeSteps();
            NumberSteps();
        }

        private void CreateIngredientSortingStep()
        {
            // One step whose inputs are all of the recipe's required ingredients. It starts Ready,
            // so it can be played at once.
            ingredientsStep = new RecipeStep(this, MinigameID.IngredientSorting, recipe.RequiredIngredients.Cast<InputProduct>().ToArray());
            ingredientsStep.SetState(RecipeStepState.Ready);

            recipeSteps.Add(ingredientsStep);
        }

        /// <summary>
        /// Depth-first post-order, so a product's dependencies are added before the product itself.
        /// For example, if C needs A and B, and B needs A, the steps are added as A, B, C, and A is
        /// added only once.
        /// </summary>
        private void ConvertMinigameProductToStep(MinigameProduct product)
        {
            // Convert from minigame product to recipe step and add to list
            for(int i=0;i<product.DirectDependencies.Length;i++)
            {
                ConvertMinigameProductToStep(product.DirectDependencies[i]);
            }

            // A product shared by several parents is matched on its first output and gets a single
            // step.
            if (!recipeSteps.Any(p => p.Outputs[0] == product))
            {
                recipeSteps.Add(new RecipeStep(this, product));
            }
        }

        private void SetupStepDependencies()
        {
            // STEP 1: Setup dependency hierarchy
            for (int i = 0; i < recipeSteps.Count; i++)
            {
                RecipeStep step = recipeSteps[i];

                IList<InputProduct> outputs = step.Outputs;
                for (int j = 0; j < outputs.Count; j++)
                {
                    MinigameProduct output = outputs[j] as MinigameProduct;
                    if (output == null)
                    {
                        continue;
                    }

                    MinigameProduct[] dependencies = output.DirectDependencies;
                    for (int k = 0; k < dependencies.Length; k++)
                    {
                        MinigameProduct dependency = dependencies[k];

                        // First throws if no step outputs the dependency. The recursion in
                        // ConvertMinigameProductToStep creates a step for every dependency it
                        // reaches.
                        RecipeStep dependentRecipeStep = recipeSteps.First(p => p.Outputs.Contains(dependency));

                        step.AddRecipeStepDependency(dependentRecipeStep);
                    }

                }
            }

            // STEP 2: Steps without dependencies depend on the ingredients step
            for (int i = 0; i < recipeSteps.Count; i++)
            {
                // The ingredient step is excluded so that it never depends on itself. For example,
                // a step for a product with no dependencies ends up depending only on ingredient
                // sorting.
                if (recipeSteps[i] != ingredientsStep && recipeSteps[i].Dependencies.Count == 0)
                {
                    recipeSteps[i].AddRecipeStepDependency(ingredientsStep);
                }
            }
        }

        private void CombineRecipeSteps()
        {
            // Only steps whose minigame controller can produce multiple outputs are candidates.
            // Copying them into a separate list lets the merge remove entries from recipeSteps
            // while the groups are still being enumerated.
            var identicalSteps = new List<RecipeStep>(recipeSteps.Where(p => p.MinigameID != null && p.MinigameID.MinigameController.CanProduceMultiple));
            var groups = identicalSteps.GroupBy(step => step.MinigameID);

            foreach (var g in groups)
            {
                var minigameID = g.First().MinigameID;
                if (minigameID != null && g.Count() > 1)
                {
                    MergeRecipeStepsWithIngredientSortingDependency(g.ToList());
                }
            }
        }

        /// <summary>
        /// Only steps whose single dependency is ingredient sorting are merged. The first such step
        /// becomes the main step, and each later one hands its first output to it, redirects its
        /// dependents to it, and is removed. For example, with A1 and A2 depending on ingredients
        /// and A3 depending on B, A2 is folded into A1 and A3 is left unchanged.
        /// </summary>
        private void MergeRecipeStepsWithIngredientSortingDependency(List<RecipeStep> mergeableSteps)
        {
            RecipeStep mainStep = null;
            for (int i = 0; i < mergeableSteps.Count; i++)
            {
                if (mergeableSteps[i].Dependencies.Count == 1)
                {
                    if (mergeableSteps[i].Dependencies[0].MinigameID != MinigameID.IngredientSorting)
                    {
                        continue;
                    }

                    if (mainStep == null)
                    {
                        mainStep = mergeableSteps[i];
                    }
                    else
                    {
                        var output = mergeableSteps[i].Outputs[0] as MinigameProduct;

                        mainStep.Add(output);

                        List<RecipeStep> recipeStepsRequiringCurrentStep = recipeSteps.FindAll(
                            delegate (RecipeStep recipeStep)
                            {
                                return recipeStep.Dependencies.Contains(mergeableSteps[i]);
                            });

                        recipeStepsRequiringCurrentStep.ForEach(delegate (RecipeStep recipeStep)
                        {
                            recipeStep.RemoveRecipeStepDependency(mergeableSteps[i]);
                            recipeStep.AddRecipeStepDependency(mainStep);
                        });

                        recipeSteps.Remove(mergeableSteps[i]);

                    }
                }
            }
        }

        private void NumberSteps()
        {
            for (int i = 0; i < recipeSteps.Count; i++)
                recipeSteps[i].StepNumber = i + 1;
        }
        #endregion

        #region Step Queries
        public bool HasStepsLeft()
        {
            return AvailableRecipeSteps.Count > 0;
        }

        /// <summary>
        /// Picks the last completed minigame step in list order, not in completion order. When none
        /// is completed it falls back to recipeSteps[0], the ingredient step.
        /// </summary>
        public RecipeStep GetLastCompleted()
        {
            var lastRecipeSteps = recipeSteps.Where(step => step.HasMinigame && step.State == RecipeStepState.Completed).ToArray();
            var length = lastRecipeSteps.Length;

            if(length > 0)
            {
                return lastRecipeSteps[length - 1];
            }

            return recipeSteps[0];
        }

        /// <summary>
        /// Unlike AvailableRecipeSteps, this builds a new array on every call.
        /// </summary>
        public IList<RecipeStep> GetAvailableRecipeSteps()
        {
            return recipeSteps.Where(step => step.HasMinigame && (step.State == RecipeStepState.Ready || step.State == RecipeStepState.InProgress)).ToArray();
        }

        public IList<RecipeStep> GetHiddenRecipeSteps()
        {
            return recipeSteps.Where(step => step.HasMinigame && step.State == RecipeStepState.Hidden).ToArray();
        }

        public IList<RecipeStep> GetInProgressRecipeSteps()
        {
            return recipeSteps.Where(step => step.HasMinigame && step.State == RecipeStepState.InProgress).ToArray();
        }

        /// <summary>
        /// Counts every step, including the ingredient step and steps without a minigame.
        /// </summary>
        public int GetTotalStepCount()
        {
            return recipeSteps.Count;
        }

        public int GetCompletedStepCount()
        {
            int completed = 0;
            for (int i = 0; i < recipeSteps.Count; i++)
            {
                if (recipeSteps[i].State == RecipeStepState.Completed)
                    completed++;
            }
            return completed;
        }
        #endregion

        #region Summary Info Getters

        public IList<Ingredient> RequiredIngredients
        {
            get
            {
                return recipe.RequiredIngredients;
            }
        }

        public int TotalStarCount
        {
            get
            {
                int stars = 0;
                for(int i = 0; i < recipeSteps.Count; i++)
                {
                    var step = recipeSteps[i];
                    stars += step.StarCount;
                }

                return stars;
            }
        }

        /// <summary>
        /// Divides by all steps, not only those with a minigame. Mathf.RoundToInt returns the even
        /// integer on .5, so 7 stars over 2 steps gives 3.5, which rounds to 4, and 5 stars over 2
        /// steps gives 2.5, which rounds to 2.
        /// </summary>
        public int AverageStarCount
        {
            get
            {
                int stars = 0;
                for (int i = 0; i < recipeSteps.Count; i++)
                {
                    var step = recipeSteps[i];
                    stars += step.StarCount;
                }

                return Mathf.RoundToInt(stars / (float)recipeSteps.Count);
            }
        }

        public int TotalScore
        {
            get
            {
                // The step scores are summed as floats and rounded once at the end, so fractions
                // from different steps can add up before rounding.
                float score = 0;

                for (int i = 0; i < recipeSteps.Count; i++)
                {
                    var step = recipeSteps[i];
                    score += step.Score;
                }

                return Mathf.RoundToInt(score);
            }
        }

        #endregion

        /// <summary>
        /// Only checks for a match and starts nothing. StartAnyOfTheseMinigames below starts the
        /// first match in cached list order.
        /// </summary>
        public bool StartsAnyOfTheseMinigames(List<MinigameID> minigameIDs)
        {
            for (int i = 0; i < AvailableRecipeSteps.Count; i++)
            {
                var availableRecipeStep = AvailableRecipeSteps[i];
                if (minigameIDs.Contains(availableRecipeStep.MinigameID))
                {
                    return true;
                }
            }

            return false;
        }

        public bool StartAnyOfTheseMinigames(List<MinigameID> minigameIDs)
        {
            for (int i =0; i<AvailableRecipeSteps.Count;i++)
            {
                var availableRecipeStep = AvailableRecipeSteps[i];
                if (minigameIDs.Contains(availableRecipeStep.MinigameID))
                {
                    StartStepMinigame(availableRecipeStep);
                    return true;
                }
            }

            return false;
        }

        public void StartStepMinigame(RecipeStep recipeStep)
        {
            minigameService.Reference.Play(this, recipeStep);

            // The state is read after Play returns. A Ready step raises Started, and any other
            // state raises Resumed.
            if (recipeStep.State == RecipeStepState.Ready)
            {
                DispatchOnRecipeStepStartedEvent(recipeStep);
            }
            else
            {
                DispatchOnRecipeStepResumedEvent(recipeStep);
            }
        }

        public void ReportActionCompleted(RecipeStep recipeStep, MinigameResult result)
        {
            // A second report logs an error but still goes on to overwrite the stored result.
            if (recipeStep.MinigameResult != null)
            {
                Debug.LogErrorFormat("Reported minigame result for {0} twice", recipeStep);
            }
            recipeStep.SetMinigameResult(result);
            // The count is taken before this step is set Completed, so it equals the number of
            // steps already completed. For example, it is 2 when two other steps are done.
            recipeStep.SetCompletionOrder(GetCompletedStepCount());

            recipeStep.SetState(RecipeStepState.Completed);

            windowService.Reference.Open(WindowID.Main.Navigation, false);

            DispatchOnRecipeStepCompletedEvent(recipeStep);
            // The recipe is finished here only if the check finds no Ready or InProgress minigame
            // step left after this completion.
            if (!HasStepsLeft())
            {
                CompleteRecipe();
            }
        }

        public void ReportActionSuspended(RecipeStep recipeStep)
        {
            // Without a progress timer the step is left unchanged and no event is raised.
            if(recipeStep.ProgressTimer == null)
            {
                Debug.LogError(Recipe.DisplayName + " " + recipeStep + " persistent timer is null");
                return;
            }

            recipeStep.SetState(RecipeStepState.InProgress);
            DispatchOnRecipeStepSuspendedEvent(recipeStep);
            windowService.Reference.Open(WindowID.Main.Navigation, false);
        }

        private void CompleteRecipe()
        {
            // The score must be calculated first, because the high-score check and the results
            // window both read Score.
            CalculateRecipeScore();

            if (Score.TotalScore > Recipe.HighScore)
            {
                Recipe.SetHighScore(Score.TotalScore);
            }
            
            RecipeResultsWindow.Open(this, OnRecipeResultsFinished);
        }

        /// <summary>
        /// Scores the recipe and updates the high score like CompleteRecipe, but skips the results
        /// window and finishes at once.
        /// </summary>
        public void ForceComplete()
        {
            CalculateRecipeScore();

            if (Score.TotalScore > Recipe.HighScore)
            {
                Recipe.SetHighScore(Score.TotalScore);
            }

            OnRecipeResultsFinished();
        }

        private void OnRecipeResultsFinished()
        {
            windowService.Reference.Open(WindowID.Main.Navigation, false);
            DispatchOnCompletedEvent();
        }
        #region Event Dispatchers

        /// <summary>
        /// Each dispatcher checks for null because an event with no subscribers holds no delegate.
        /// </summary>
        private void DispatchOnCompletedEvent()
        {
            if (OnCompletedEvent != null)
            {
                OnCompletedEvent(this);
            }
        }

        private void DispatchOnRecipeStepStartedEvent(RecipeStep recipeStep)
        {
            if (OnRecipeStepStartedEvent != null)
            {
                OnRecipeStepStartedEvent(this, recipeStep);
            }
        }

        private void DispatchOnRecipeStepResumedEvent(RecipeStep recipeStep)
        {
            if (OnRecipeStepResumedEvent != null)
            {
                OnRecipeStepResumedEvent(this, recipeStep);
            }
        }

        private void DispatchOnRecipeStepCompletedEvent(RecipeStep recipeStep)
        {
            if (OnRecipeStepCompletedEvent != null)
            {
                OnRecipeStepCompletedEvent(this, recipeStep);
            }
        }

        private void DispatchOnRecipeStepSuspendedEvent(RecipeStep recipeStep)
        {
            if (OnRecipeStepSuspendedEvent != null)
            {
                OnRecipeStepSuspendedEvent(this, recipeStep);
            }
        }
        #endregion

        #region Loading

        /// <summary>
        /// Copies only the stored fields. The steps are built afterwards by LoadFromEnumerator.
        /// </summary>
        public void LoadData(RecipeControllerData data)
        {
            recipe = data.recipe;
            id = data.id;
            score = data.score;
            slotID = data.slotID;
            ingredientQuality = data.ingredientQuality;
        }

        public IEnumerator LoadFromEnumerator(RecipeControllerData data)
        {
            LoadData(data);

            // Recreate steps as the objects have changed after the state was reloaded
            CreateSteps();

            for (int i = 0; i < recipeSteps.Count; i++)
            {
                // Rebuilt step i loads from saved entry i, so the saved list needs at least as
                // many entries as there are rebuilt steps, in the same order.
                yield return recipeSteps[i].LoadFromEnumerator(data.recipeSteps[i]);
            }

            // Loading changes step states, so the cached available list is rebuilt on its next
            // read.
            InvalidateAvailableRecipeStepCache();

            // Removing before adding keeps a single subscription even if loading runs more than
            // once.
            Transition<FinishLoadingTransition>.OnEndTransitionEvent -= OnFinishedLoading;
            Transition<FinishLoadingTransition>.OnEndTransitionEvent += OnFinishedLoading;
        }

        /// <summary>
        /// A one-shot handler that unsubscribes itself. A recipe with nothing left is finished with
        /// the results window once the tutorial has been played, and without it otherwise.
        /// </summary>
        private void OnFinishedLoading()
        {
            Transition<FinishLoadingTransition>.OnEndTransitionEvent -= OnFinishedLoading;

            if(!HasStepsLeft())
            {
                if (TutorialSystem.Instance.HasPlayedTutorial())
                {
                    CompleteRecipe();
                }
                else
                {
                    ForceComplete();
                }
            }
            
        }
        #endregion

        #region Saving

        public void SaveData(RecipeControllerData data)
        {
            data.recipe = recipe;
            data.slotID = slotID;
            data.id = id;
            data.score = score;
            data.ingredientQuality = ingredientQuality;
        }

        /// <summary>
        /// Each step i writes into data.recipeSteps[i], the same index LoadFromEnumerator reads
        /// back.
        /// </summary>
        public void SaveTo(RecipeControllerData data)
        {
            SaveData(data);

            if (data.recipeSteps == null)
            {
                data.recipeSteps = new List<RecipeStepData>();
            }

            data.recipeSteps.Resize(recipeSteps.Count);

            for (int i = 0; i < recipeSteps.Count; i++)
            {
                RecipeStep recipeStep = recipeSteps[i];
                recipeStep.SaveTo(data.recipeSteps[i]);
            }
        }
        #endregion

        /// <summary>
        /// Two controllers are equal when their ids match, whatever their recipe or steps.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            RecipeController other = obj as RecipeController;

            if (other == null)
            {
                return false;
            }

            return id == other.id;
        }

        public override int GetHashCode()
        {
            // id must be set by the constructor or by LoadData before this is called.
            return id.GetHashCode();
        }

        /// <summary>
        /// Sums Score and MaximumScore over the minigame steps only. The local score shadows the
        /// field, which is written through this.score at the end.
        /// </summary>
        private void CalculateRecipeScore()
        {
            Debug.Log("Calculating recipe score");
            float score = 0.0f;

            float maximumScore = 0.0f;

            for (int i = 0; i < recipeSteps.Count; i++)
            {
                if (recipeSteps[i].HasMinigame)
                {

                    float maximumMinigameScore = recipeSteps[i].MaximumScore;

                    Debug.Log("Minigame " + recipeSteps[i].MinigameID + ": " + recipeSteps[i].Score + "/" + maximumMinigameScore);

                    score += recipeSteps[i].Score;

                    maximumScore += maximumMinigameScore;
                }
            }

            //Scores:
            float maximumPossibleScore = 0.0f;

            //Ingredient Bonus Score
            float ingredientBonusScore = score * IngredientQuality.GetBonusPercentage();

            //Maximum Ingredient Bonus Score
            maximumPossibleScore += maximumScore * (IngredientQualityType.Level3.GetBonusPercentage());
            
            //Mastery Bonus Score
            float masteryScoreBonus = Recipe.MasteryScoreBonus * score;
            // Adds the largest mastery bonus the progression service reports, applied to the
            // maximum score. With a maximum score of 200 and a value of 0.3, this adds 60.
            maximumPossibleScore += maximumScore * (progressionService.Reference.GetMaximumMasteryBonusScore());

            //Seasoning Bonus Score
            var seasonings = LocalPlayer.Instance.Seasonings.GetPlayerIdsSeasoningMe();
            // Computed once from the general setting times the earned score. The seasoner list is
            // passed to RecipeScore alongside it, and the loop below only logs.
            float seasoningBonusScore = gameConfigService.Reference.GeneralSettings.SeasoningBonusScore * score;

            for(int i=0;i<seasonings.Count;i++)
            {
                Debug.Log("Seasoning by " + seasonings[i] + " " + seasoningBonusScore);
            }

            // This is the maximum score plus the maximum bonuses, and it does not include
            // seasoning. With the numbers above, it is 200 + 40 + 60 = 300.
            float recipeBaseScore = maximumScore + maximumPossibleScore;
            this.score = new RecipeScore(score, ingredientBonusScore, seasoningBonusScore, masteryScoreBonus, recipeBaseScore, seasonings);

            Debug.Log("Total score: " + this.score.TotalScore + "/" + this.score.MaximumPossibleScore);
        }
    }
}
