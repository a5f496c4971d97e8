/*
 * Tracks one cooking step of a recipe: which minigame it runs, the products it outputs, its state,
 * score result and optional progress timer. Steps form a dependency graph: each step subscribes to
 * the completion event of the steps it depends on, and when the last of them completes it becomes
 * Ready, or goes straight to Completed if it has no minigame. Every state change goes through
 * SetState, which clears the controller's cached list of available steps and raises the matching
 * event. Passive steps run a persistent timer whose length comes from the config sheet. SaveTo and
 * LoadFromEnumerator copy state, result, timer, completion order and ad flag to and from
 * RecipeStepData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Localizations;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Ingredients;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Utensils;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Timers;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
	// Contains steps that have to be completed in order to cook a recipe
	public class RecipeStep : IComparable<RecipeStep>
	{
		#region Variables

		private RecipeController recipeController;

		private MinigameID minigameID;
		/// <summary>
		/// Shared by all steps; HasMinigame asks it whether the ID has a registered minigame.
		/// </summary>
		private static readonly ServiceReference<MinigameService> minigameService = new ServiceReference<MinigameService>();

		/// <summary>
		/// Products made by this step; with more than one, the step is described as a combined
		/// step. Description, MaximumScore and PassiveTimerRecord read index 0, so they expect the
		/// list to be non-empty.
		/// </summary>
		private List<InputProduct> outputs = new List<InputProduct>();

		/// <summary>
		/// Built lazily by Inputs and not serialized. Once built it is kept as is, so outputs added
		/// later with Add are not reflected in it.
		/// </summary>
		[NonSerialized]
		private IList<InputProduct> inputs;

		private RecipeStepState state = RecipeStepState.WaitingForDependencies;

		private MinigameResult minigameResult;

		/// <summary>
		/// Tiebreaker in CompareTo when two steps share the same non-completed state.
		/// </summary>
		private int stepNumber = 1;

		[NonSerialized]
		private Utensil utensil;

		/// <summary>
		/// Null until StartProgressTimer runs or a load restores it; IsTimerComplete treats null as
		/// not finished.
		/// </summary>
		private PersistentTimer progressTimer;

		/// <summary>
		/// Stays -1 until SetCompletionOrder is called; CompareTo uses it to order completed steps.
		/// </summary>
		private int completionOrder = -1;

		private bool watchedAd = false;

		private static readonly ServiceReference<GameConfigService> gameConfigService = new ServiceReference<GameConfigService>();

		private List<RecipeStep> dependencies = new List<RecipeStep>();
		#endregion

		#region Creation
		public RecipeStep(RecipeController recipeController, MinigameProduct product)
		{
			this.recipeController = recipeController;
			// The minigame is taken from the product, so a step built this way starts with exactly
			// one output.
			this.minigameID = product.MinigameID;
			this.outputs.Add(product);
		}

		public RecipeStep(RecipeController recipeController, MinigameID minigameID, InputProduct[] outputs)
		{
			this.recipeController = recipeController;
			this.minigameID = minigameID;
			this.outputs.AddRange(outputs);
		}

		public MinigameID MinigameID { get { return minigameID; } }

		#endregion

		#region State

		public RecipeStepState State { get { return state; } }

		public MinigameResult MinigameResult { get { return minigameResult; } }

		public PersistentTimer ProgressTimer { get { return progressTimer; } }

		public int StepNumber
		{
			get { return stepNumber; }
			set { stepNumber = value; }
		}

		public int CompletionOrder { get { return completionOrder; } }

		#region Events

		public event Action<RecipeStep> OnReadyEvent;
		public event Action<RecipeStep> OnInProgressEvent;
		public event Action<RecipeStep> OnCompletedEvent;
		public event Action<RecipeStep, RecipeStep> OnDependencyCompleteEvent;

		#endregion Events

		#region Accessors

		// The description is the string that explains what the player needs to do for this step.
		public string Description
		{
			get
			{
				// Ingredient sorting always uses one fixed text, whatever the outputs are.
				if (MinigameID == MinigameID.IngredientSorting)
				{
					return Localization.Localize("IngredientSortingStep");
				}

				if (outputs.Count > 1)
				{
					// Handling localizing the step description for minigames that have multiple outputs
					// We do this here because the step is a collection of a bunch of minigame products
					// Which we need to describe in a combined step
					List<string> usedIngredientNames = UsedIngredients.ToList().ConvertAll(ingredient => ingredient.DisplayName);

					// localization scheme requires "{MinigameID}Combine{N}", where N maxes out at 3
					// so we will join N = 4+
					string key = (usedIngredientNames.Count <= 3) ? MinigameID + "Combine" + usedIngredientNames.Count : MinigameID + "CombineX";
					string description = Localization.Localize(key);
					// Names fill {0}, {1}, ... in set enumeration order. The count is of distinct
					// ingredients, not outputs: three outputs that share one ingredient give the
					// key "<MinigameID>Combine1", while five distinct ingredients give
					// "<MinigameID>CombineX".
					description = string.Format(description, usedIngredientNames.ToArray()); 
					return description;
				}
				// Single output: its own description is used. With no outputs this index throws.
				return outputs[0].Description;
			}
		}

		// Is this timer ready
		public bool IsTimerComplete { get { return progressTimer != null && progressTimer.IsFinished; } }

		public RecipeController RecipeController { get { return recipeController; } }

		#endregion Accessors

		#region Dependencies

		public List<RecipeStep> Dependencies { get { return dependencies; } }

		public void Add(MinigameProduct output)
		{
			outputs.Add(output);
		}

		public void AddRecipeStepDependency(RecipeStep recipeStep)
		{
			// A duplicate is ignored so the completion handler is never subscribed twice to the
			// same step.
			if (dependencies.Contains(recipeStep))
			{
				return;
			}

			this.dependencies.Add(recipeStep);
			// The handler unsubscribes itself when the dependency completes, so each subscription
			// fires at most once.
			recipeStep.OnCompletedEvent += OnStepDependencyComplete;
		}

		public void RemoveRecipeStepDependency(RecipeStep recipeStep)
		{
			this.dependencies.Remove(recipeStep);
			recipeStep.OnCompletedEvent -= OnStepDependencyComplete;
		}

		private void OnStepDependencyComplete(RecipeStep dependentRecipeStep)
		{
			// Unsubscribes first so a later completion event from the same step does not run this
			// again.
			dependentRecipeStep.OnCompletedEvent -= OnStepDependencyComplete;

			// Set ready to start
			if (!HasUncompletedDependencies())
			{
				// Set before the dependency event is dispatched, so its listeners already see this
				// step as Ready.
				SetState(RecipeStepState.Ready);
			}

			DispatchOnDependencyCompleteEvent(dependentRecipeStep);

			// Some steps don't have minigame, one's state is based off of the dependency state
			if (!HasMinigame && !HasUncompletedDependencies())
			{
				// A step without a minigame passes through Ready and then Completed, firing both
				// events; its own Completed event in turn notifies the steps that depend on it.
				SetState(RecipeStepState.Completed);
			}
		}

		public bool HasUncompletedDependencies() {
			// With no dependencies the list is empty, so this returns false.
			return GetUncompletedDependencies().Count > 0;
		}

		public List<RecipeStep> GetUncompletedDependencies() {
			// A new list is built on every call; the dependencies themselves are not changed.
			List<RecipeStep> steps = new List<RecipeStep>();
			for (int i = 0; i < dependencies.Count; i++) {
				var step = dependencies[i];
				if (step.State != RecipeStepState.Completed) {
					steps.Add (step);
				}
			}
			return steps;
		}

		#endregion

		#region Accessors

		/// <summary>
		/// A null ID returns false without querying the service.
		/// </summary>
		public bool HasMinigame { get { return MinigameID != null && minigameService.Reference.HasMinigame(MinigameID); } }
		/// <summary>
		/// Read-only wrapper, so callers cannot add or remove outputs through it.
		/// </summary>
		public IList<InputProduct> Outputs { get { return outputs.AsReadOnly(); } }

		// Calculate and cache the list of ingredients used for this recipe
		public IList<InputProduct> Inputs
		{
			get
			{
				if (inputs == null)
				{
					List<InputProduct> localInputs = new List<InputProduct>();
					// Only MinigameProduct outputs contribute; duplicate inputs across outputs are
					// kept, unlike UsedIngredients, which removes them.
					foreach (InputProduct product in outputs)
					{
						MinigameProduct minigameProduct = product as MinigameProduct;
						if (minigameProduct != null)
						{
							localInputs.AddRange(minigameProduct.Inputs);
						}
					}
					inputs = localInputs.AsReadOnly();
				}

				return inputs;
			}
		}

		public HashSet<Ingredient> UsedIngredients
		{
			get
			{
				// Built fresh on each access; the set keeps each ingredient once even if several
				// outputs require it.
				HashSet<Ingredient> usedIngredients = new HashSet<Ingredient>();
				foreach (InputProduct product in outputs)
				{
					MinigameProduct minigameProduct = product as MinigameProduct;
					if (minigameProduct != null)
					{
						usedIngredients.UnionWith(minigameProduct.RequiredIngredients);
					}
				}
				return usedIngredients;
			}
		}

		public Utensil Utensil
		{
			get
			{
				// Returns the utensil of the first MinigameProduct output that has one, or null if
				// none do.
				foreach (InputProduct product in outputs)
				{
					MinigameProduct minigameProduct = product as MinigameProduct;
					if (minigameProduct == null)
					{
						continue;
					}
					if (minigameProduct.Utensil != null)
					{
						return minigameProduct.Utensil;
					}
				}
				return null;
			}
		}

		public int StarCount
		{
			// A step with no stored result counts as 0 stars, and Score below likewise counts as
			// 0.
			get { return minigameResult == null ? 0 : minigameResult.StarCount; }
		}

		public float Score
		{
			get { return minigameResult == null ? 0 : minigameResult.Score; }
		}

		public PassiveTimersRecord PassiveTimerRecord
		{
			get
			{
				// Needs exactly one output that is a MinigameProduct with a passive minigame;
				// otherwise an error is logged and null is returned.
				if (Outputs.Count != 1)
				{
					Debug.LogError("Tried to get passive timer record from non-passive recipe step");
					return null;
				}

				if (!(Outputs[0] is MinigameProduct)) {
					Debug.LogError("Tried to get passive timer record from non-passive recipe step");
					return null;
				}

				MinigameProduct minigameProduct = (MinigameProduct)Outputs[0];

				// Here we weave in the recipe title so that the recipe-specific entry can be found
				// within the config sheet (see GameConfigService.GetPassiveTimerRecord())
				minigameProduct.Recipe = recipeController.Recipe.DisplayNameLocalizationKey;

				if (!minigameProduct.MinigameID.MinigameController.IsPassive) {
					Debug.LogError("Tried to get passive timer record from non-passive recipe step");
					return null;
				}				
								
				string id = minigameProduct.GetPassiveTimerID();
				// The ID built from the product and its recipe key selects the record in the
				// config sheet.
				return gameConfigService.Reference.GetPassiveTimerRecord(id);
			}
		}
		#endregion Accessors
	
		public void SetState(RecipeStepState state)
		{
			// Setting the same state again does nothing: no cache invalidation and no events.
			if (this.state == state) { return; }

			this.state = state;

			// Cleared before the events fire, so listeners that query the controller see the new
			// state.
			this.recipeController.InvalidateAvailableRecipeStepCache();

			// WaitingForDependencies and any other state not listed raise no event.
			switch (state)
			{
				case RecipeStepState.Ready:
					DispatchOnReadyEvent(); break;
				case RecipeStepState.InProgress:
					DispatchOnInProgressEvent(); break;
				case RecipeStepState.Completed:
					DispatchOnCompletedEvent(); break;
			}
		}

		public void SetMinigameResult(MinigameResult minigameResult)
		{
			this.minigameResult = minigameResult;
		}

		#endregion

		#region Minigames

		public bool CanStartMinigame( List<string> messages )
		{
			// With no minigame this returns false and leaves messages untouched.
			if (HasMinigame == false)
			{
				return false;
			}
			return MinigameID.MinigameController.CanStartMinigame( this, messages );
		}

		public void StartMinigame()
		{
			// The controller runs the minigame, so this step's state is changed from there, not
			// here.
			recipeController.StartStepMinigame( this );
		}

		public bool IsPassive
		{
			get
			{
				if (HasMinigame == false)
				{
					return false;
				}
				return MinigameID.MinigameController.IsPassive;
			}
		}
	
		// Given an initial state (such as paused, if we are loading an existing progression)
		public PersistentTimer StartProgressTimer(InitialTimerState initialTimerState)
		{
			// The duration comes from PassiveTimerRecord, which returns null for a step that is
			// not passive, so this must only be called on passive steps.
			this.progressTimer = new PersistentTimer(PassiveTimerRecord.Duration.ToTimeSpan(), initialTimerState);

			if (initialTimerState == InitialTimerState.Paused)
			{
				// Set starting timer state to stalled and wait for recipe to be in progress before resuming the timer
				this.progressTimer.OnResumeEvent += OnTimerResumed;
			}
			else
			{
				// Normal startup case, put into state InProgress
				SetState(RecipeStepState.InProgress);
			}
			return progressTimer;
		}

		#endregion Minigames
	
		#region Event callbacks

		private void OnTimerResumed(PersistentTimer timer)
		{
			// One-shot: unsubscribes so later resumes do not call SetState again.
			timer.OnResumeEvent -= OnTimerResumed;
			SetState(RecipeStepState.InProgress);
		}
	
		private void DispatchOnReadyEvent()
		{
			if (OnReadyEvent != null)
			{
				OnReadyEvent( this );
			}
		}
	
		private void DispatchOnInProgressEvent()
		{
			if (OnInProgressEvent != null)
			{
				OnInProgressEvent( this );
			}
		}
	
		private void DispatchOnCompletedEvent()
		{
			if (OnCompletedEvent != null)
			{
				OnCompletedEvent( this );
			}
		}

		private void DispatchOnDependencyCompleteEvent(RecipeStep dependencyStepComplete) 
		{
			if (OnDependencyCompleteEvent != null) 
			{
				OnDependencyCompleteEvent (this, dependencyStepComplete);
			}
		}

		#endregion Event callbacks

		public float MaximumScore
		{
			get
			{
				if (minigameID == MinigameID.IngredientSorting)
				{
					// Ingredient sorting takes its maximum from the minigame controller rather
					// than from an output.
					return MinigameID.IngredientSorting.MinigameController.MaximumScore;
				}

				if (outputs[0] is MinigameProduct)
				{
					var product = (outputs[0] as MinigameProduct);
					return product.MaximumScore;
				}

				// A non-minigame first output logs an error and counts as a maximum of 0.
				Debug.LogErrorFormat("outputs[0] is '{0}' not a minigame product", outputs[0].Name);
				return 0;
			}
		}

		public IEnumerator LoadFromEnumerator(RecipeStepData data)
		{
			// Restore step details
			this.minigameResult = data.minigameResult;
			// Fields are assigned directly rather than through SetState, so loading raises no
			// events and does not invalidate the controller cache.
			this.progressTimer = data.progressTimer;
			this.state = data.state;
			this.completionOrder = data.completionOrder;
			this.watchedAd = data.watchedAd;

			// Only in-progress steps are handed back to their minigame to restore, for example to
			// reattach a passive timer.
			if (this.state == RecipeStepState.InProgress && this.MinigameID != null)
			{
				// Call restore on minigame if in progress; passive minigames may need to do something
				yield return this.MinigameID.MinigameController.RestoreRecipeStepEnumerator(this.recipeController, this);
			}
		}

		public void SaveTo(RecipeStepData data)
		{
			data.minigameID = minigameID;

			data.state = state;

			data.minigameResult = minigameResult;

			if (progressTimer != null)
			{
				// The timer is written unless it is paused while the step is Ready. In that case
				// data.progressTimer keeps whatever value it already held.
				if (!progressTimer.IsPaused || data.state != RecipeStepState.Ready)
				{
					data.progressTimer = this.progressTimer;
				}
			}

			data.stepNumber = stepNumber;

			data.completionOrder = completionOrder;

			data.watchedAd = watchedAd;
		}

		public int CompareTo( RecipeStep other )
		{
			// Completed steps sort by when they finished. Steps in different states sort by the
			// enum's order, and steps in the same unfinished state sort by step number; for
			// example, two Ready steps numbered 3 and 1 order as 1 then 3.
			if (State == RecipeStepState.Completed && other.State == RecipeStepState.Completed)
			{
				return CompletionOrder.CompareTo(other.CompletionOrder);
			}
			else if (State != other.State)
			{
				return State.CompareTo(other.state);
			}

			return StepNumber.CompareTo (other.StepNumber);
		}

		public override string ToString()
		{
			return "[" + State + "] " + stepNumber + ": " + MinigameID + " (" + Description + ")";
		}

		public void SetWatchedAd()
		{
			watchedAd = true;
		}

		public bool WatchedAd { get { return watchedAd; } }

		public void SetCompletionOrder(int stepsCompleted)
		{
			this.completionOrder = stepsCompleted;
		}
	}
}
