/*
 * Models a guest's order quest made of one or more dish objectives, with a currency and follower
 * reward, a refresh timer and a lock flag. A quest is constructed for a guest and filled by
 * Initialize from a sheet record. It then gets an ID and story text, and SetQuestService wires it
 * to a QuestService by subscribing to its lead objective, so progress and completion are forwarded
 * to that service. Dishes move from storedDishes to usedDishes through SelectDish, and Complete
 * consumes the used dishes and pays out through GiveReward, which asks the service to replace the
 * quest. CompareTo orders quests by slot so lists can be sorted for display.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.Gameplay.Cuisines;
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Pelsara.Jalribex.Gameplay.Quests
{
	/// <summary>
	/// The tweak panel labels each registered quest with TweakPanelTitle, which reads the lead
	/// objective, so the quest needs an objective by the time SetQuestService registers it.
	/// </summary>
	[TweakableClass("Objectives", TitleProperty = "TweakPanelTitle")]
    public class Quest : IDisposable, IComparable
    {
        /// <summary>
        /// Values are declared in the order CompareTo sorts by; CurrentState yields Active, Refresh
        /// or Locked, never None.
        /// </summary>
        public enum Slot
        {
            None,
            Active,
            Refresh,
            Locked
        }

        #region Variables

		[NonSerialized]
        protected QuestService questService;
        [SerializeField]
        private int questID;
        [SerializeField]
        protected Objective objective;
        [SerializeField]
        protected List<Objective> requirements = new List<Objective>();
        [SerializeField]
        protected RewardBox rewardBox;
        [SerializeField]
        private int rewardCurrency;
        [SerializeField]
        private int followersReward;
        [SerializeField]
        private bool isRewardGiven;
        [SerializeField]
        private ObservableInt isNewQuest;
        [SerializeField]
        private string titleKey;
        [SerializeField]
        private string descriptionKey;
        [SerializeField]
        private PersistentTimer refreshTimer;
        [SerializeField]
        private List<StoredDish> usedDishes = new List<StoredDish>();
        [SerializeField]
        private List<StoredDish> storedDishes = new List<StoredDish>();
        /// <summary>
        /// Carries no serialize attribute, so it is not restored with the quest and is resolved
        /// through the service reference when used.
        /// </summary>
        private ServiceReference<DishInventoryService> dishInventoryService;
        [SerializeField]
        private Guest guestRelated;
        [SerializeField]
        private bool locked;

        private string startQuestDescription;
        private string completeQuestDescription;
        #endregion

        /// <summary>
        /// Only a supplied guest can lock the quest; with no guest, locked keeps its default of
        /// false.
        /// </summary>
        public Quest(Guest guestRelated = null)
        {
            this.guestRelated = guestRelated;

            if (guestRelated != null)
            {
                locked = !guestRelated.IsAvailable;
            }
        }

        #region Getters & setters
        public int QuestID
        {
            get { return questID; }
        }

        public Objective Objective
        {
            get { return objective; }
        }

        public List<Objective> Requirements
        {
            get { return requirements; }
        }

        public RewardBox RewardBox
        {
            get { return rewardBox; }
        }

        public int RewardCurrency
        {
            get { return rewardCurrency; }
        }

        public int FollowersReward
        {
            get { return followersReward; }
        }

        public bool IsRewardGiven
        {
            get { return isRewardGiven; }
        }

        public ObservableInt IsNewQuest
        {
            set { isNewQuest = value; }
            get { return isNewQuest; }
        }

        public PersistentTimer RefreshTimer
        {
            get { return refreshTimer; }
        }

        public Guest GuestRelated { get { return guestRelated; } }

        /// <summary>
        /// Locked wins over Refresh, and a quest with no timer or a finished timer counts as
        /// Active.
        /// </summary>
        public Slot CurrentState
        {
            get
            {
                if (locked)
                {
                    return Slot.Locked;
                }

                if (refreshTimer != null && !refreshTimer.IsFinished)
                {
                    return Slot.Refresh;
                }

                return Slot.Active;
            }
        }

        /// <summary>
        /// Without a story title key the lead objective's description is shown; otherwise the
        /// localized text is passed through Format.
        /// </summary>
        public string Title
        {
            get
            {
                if (titleKey == null)
                {
                    return Objective.Description;
                }

                return Format(Localization.Localize(titleKey));
            }
        }

        public string StartQuestDescription
        {
            get
            {
                return GuestRelated.GetQuestStart(questID);
            }
        }

        public string CompleteQuestDescription
        {
            get
            {
                return GuestRelated.GetQuestComplete(questID);
            }
        }

        /// <summary>
        /// Joins the guest ID and the quest ID, so a guest with ID "chef" and quest 3 gives
        /// "chef_3".
        /// </summary>
        public virtual string StoryID
        {
            get { return GuestRelated.ID + "_" + QuestID; }
        }

        string TweakPanelTitle
        {
            get
            {
                return "Quest: " + Objective.Description;
            }
        }
        #endregion

        /// <summary>
        /// Fills placeholder {0} with the recipe description and {1} with the required count,
        /// falling back to an empty string and 0 when the objective offers neither; for a countable
        /// recipe objective needing 4, "Cook {1} {0}" becomes "Cook 4 " followed by the recipe's
        /// description.
        /// </summary>
        private string Format(string text)
        {
            int value = 0;

            var countableObjective = objective as ICountableObjective;
            if (countableObjective != null)
            {
                value = countableObjective.RequiredCount;
            }

            string recipe = string.Empty;
            var recipeObjective = objective as IHasRecipeObjective;
            if (recipeObjective != null)
            {
                recipe = recipeObjective.Recipe.Description;
            }

            return string.Format(text, recipe, value);
        }

        #region Debug stuff
        [TweakableField]
        public virtual bool IsCompleted
        {
            // Checks every requirement, while State and Progress below reflect only the lead
            // objective; with no requirements All returns true.
            get { return Requirements.All(o => o.IsCompleted); }
        }

        [TweakableField]
        public ObjectiveState State
        {
            get { return objective.State; }
        }

        [TweakableField]
        public float Progress
        {
            get { return objective.Progress; }
        }
        #endregion

        public virtual void Initialize(QuestsRecord record)
        {
            // The random dish amount is halved rounding up, with at least one objective: 5 gives
            // 3, 4 gives 2, and 0 gives 1.
            int amountOfOrderedDishes = record.DishAmountRange.Random;
            amountOfOrderedDishes = Mathf.Max(1, (amountOfOrderedDishes + 1) / 2); //delen we nog steeds op twee, zodat elke dish wordt meegerekend in de totals


            for (int i = 0; i < amountOfOrderedDishes; i++)
            {

                ObjectiveType type = ObjectiveType.CuisineQuest;

                // Random.value lies in 0 to 1 inclusive, so a DishChance of 0.3 makes about three
                // in ten objectives recipe quests, and a chance of 1 makes all of them recipe
                // quests.
                if (record.DishChance >= UnityEngine.Random.value)
                {
                    type = ObjectiveType.RecipeQuest;
                }


               // Each objective asks for a single dish, so the number of objectives equals the
               // number of dishes ordered.
               var objectiveSettings = new ObjectiveSettings(type, 1);

                var newObjective = objectiveSettings.CreateObjective();
                requirements.Add(newObjective);
            }




            int numberOfDishQuests = Requirements.Count(r => r.Type == ObjectiveType.RecipeQuest);
            int numberOfCusisineQuests = Requirements.Count(r => r.Type == ObjectiveType.CuisineQuest);

            // Each record reward is cast to int before it is multiplied by its objective count;
            // two recipe objectives at 50 and one cuisine objective at 30 give 130 currency.
            // Followers are summed the same way with their own rates.
            rewardCurrency = numberOfDishQuests * (int)record.DishReward;
            rewardCurrency += numberOfCusisineQuests * (int)record.CuisineReward;

            followersReward = numberOfDishQuests * (int)record.FollowersDishReward;
            followersReward += numberOfCusisineQuests * (int)record.FollowersCuisineReward;

            // The box is built from the totals just computed, so it must come after both sums.
            rewardBox = RewardBox.Generate(RewardBoxUsage.Quest, rewardCurrency, followersReward);



            // A value of 1 marks the quest as new for observers of IsNewQuest.
            isNewQuest = new ObservableInt();
            isNewQuest.Set(1);

            // The first requirement becomes the lead objective whose events, state and progress
            // the quest exposes.
            if (requirements.Count > 0)
            {
                objective = requirements[0];
            }
        }

        /// <summary>
        /// Quest IDs run from 1 to the guest's QuestAmount. A supplied ID in that range is kept,
        /// and anything else, including the default 0, draws a random ID not listed in the guest's
        /// LastQuest. With QuestAmount 4 and LastQuest holding 2 and 3, the draw is between 1 and
        /// 4.
        /// </summary>
        public void SetQuestID(int id = 0)
        {
            if (id > 0 && id <= GuestRelated.QuestAmount)
                questID = id;
            else
            {
                List<int> unusedQuestIds = new List<int>();

                for (int i = 0; i < GuestRelated.QuestAmount; i++)
                {
                    if (!GuestRelated.LastQuest.Contains(i + 1))
                    {
                        unusedQuestIds.Add(i + 1);
                    }
                }
                questID = unusedQuestIds[UnityEngine.Random.Range(0, unusedQuestIds.Count)];
            }

            // Records the chosen ID on the guest in both branches so later draws can avoid it.
            GuestRelated.UpdateLastQuests(questID);
        }

        /// <summary>
        /// A null story leaves both keys unchanged, so Title keeps falling back to the objective
        /// description.
        /// </summary>
        public void SetQuestStory(QuestStoriesRecord questStory)
        {
            if (questStory != null)
            {
                titleKey = questStory.TitleKey;
                descriptionKey = questStory.DescriptionKey;
            }
        }

        public void SetTimer(TimeSpan duration)
        {
            refreshTimer = new PersistentTimer(duration);
        }

        /// <summary>
        /// Returns silently while requirements are unfinished; the chosen dishes are taken from the
        /// inventory before the reward is paid out.
        /// </summary>
        public void Complete(Transform softCurrencyIcon = null)
        {
            if (!IsCompleted)
            {
                return;
            }

            dishInventoryService.Reference.ConsumeDishes(usedDishes);
            GiveReward(false, TrackLocation.QuestScreen, softCurrencyIcon, null);
        }

        /// <summary>
        /// Moves a dish only if it is still stored, so selecting the same dish twice adds it to
        /// usedDishes once.
        /// </summary>
        public void SelectDish(StoredDish dish)
        {
            if (storedDishes.Contains(dish))
            {
                usedDishes.Add(dish);
                storedDishes.Remove(dish);
            }
        }

        public List<StoredDish> GetSelectableDishes(Cuisine cuisine)
        {
            // Returns a new list of the stored dishes whose recipe belongs to the given cuisine;
            // dishes already selected are left out.
            return storedDishes.Where(d => cuisine.Recipes.Contains(d.Recipe)).ToList();
        }

        /// <summary>
        /// Releases the lead objective and removes the quest from the tweak panel that
        /// SetQuestService registered it with.
        /// </summary>
        public void Dispose()
        {
            if (objective != null)
            {
                objective.Dispose();
                objective = null;
            }

            TweakPanel.UnregisterTweakableObject(this);
        }

        public void GiveReward(bool usingOpenBoxProcess, TrackLocation trackLocation)
        {
			GiveReward(usingOpenBoxProcess, trackLocation, null, null);
        }

        public void GiveReward(bool usingOpenBoxProcess, TrackLocation trackLocation, Transform softCurrencyIcon, Transform hardCurrencyIcon)
        {
            if (!IsCompleted)
            {
                Debug.LogError("Quest not yet completed");
                return;
            }

            // A repeated payout still asks the service to replace the quest, so the quest leaves
            // its slot even though no second reward is given.
            if (isRewardGiven)
            {
                Debug.LogError("Reward already given");

                if (trackLocation == TrackLocation.QuestScreen)
                {
                    questService.ReplaceQuest(this, false, true);
                }
                else
                {
                    questService.ReplaceQuest(this);
                }

                return;
            }

            // The flag is set before Obtain runs, so a call arriving while the box is being
            // obtained takes the already-given branch instead of paying twice.
            isRewardGiven = true;
            RewardBox.Obtain(usingOpenBoxProcess, "Obtain quest reward", trackLocation, softCurrencyIcon, hardCurrencyIcon);

            // From the quest screen the service is called with the extra arguments false and true;
            // other locations use its defaults.
            if (trackLocation == TrackLocation.QuestScreen)
            {
                questService.ReplaceQuest(this, false, true);
            }
            else
            {
                questService.ReplaceQuest(this);
            }
        }

        /// <summary>
        /// Must run before the objective reports progress, because both event handlers forward to
        /// questService. It also needs a lead objective, since RegisterEvents subscribes to it.
        /// </summary>
        public void SetQuestService(QuestService questService)
        {
            this.questService = questService;
            RegisterEvents();
            TweakPanel.RegisterTweakableObject(this);
        }

        public override string ToString()
        {
            string result = objective.ToString();

            if (IsRewardGiven)
            {
                result += " reward given";
            }
            else
            {
                result += " reward not given";
            }

            return result;
        }

        #region Events
        protected void RegisterEvents()
        {
            // Removing the handlers first means repeated calls leave one subscription per event;
            // removing a handler that was never added does nothing.
            UnregisterEvents();

            objective.OnCompletedEvent += OnObjectiveCompleted;
            objective.OnProgressUpdatedEvent += OnObjectiveProgressUpdated;
        }

        protected void UnregisterEvents()
        {
            objective.OnCompletedEvent -= OnObjectiveCompleted;
            objective.OnProgressUpdatedEvent -= OnObjectiveProgressUpdated;
        }

        void OnObjectiveProgressUpdated(Objective obj)
        {
            questService.HandleProgressUpdate(this);
        }

        void OnObjectiveCompleted(Objective obj)
        {
            questService.HandleQuestComplete(this);
        }

        /// <summary>
        /// Detaches from the objective before announcing the cancellation, so the service gets no
        /// further progress or completion calls from this quest.
        /// </summary>
        public void Cancel()
        {
            UnregisterEvents();
            Events.Quests.OnCancelled.Dispatch(this);
        }
        #endregion

        #region Debug
        /// <summary>
        /// Does nothing once Dispose has cleared the objective.
        /// </summary>
        [TweakAction(Caption = "Add progress")]
        void TweakAddProgress()
        {
            if (objective != null)
                objective.TestAddProgress();
        }
        #endregion

        /// <summary>
        /// Für Sortierung
        /// </summary>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // The cast throws for any object that is not a Quest.
            Quest obj2 = (Quest)obj;

            // Lower slot values sort first, so Active quests come before Refresh quests and
            // Refresh quests before Locked ones.
            if (CurrentState < obj2.CurrentState)
            {
                return -1;
            }
            if (CurrentState > obj2.CurrentState)
            {
                return 1;
            }
            if (CurrentState == Slot.Active || CurrentState == Slot.Locked)
            {
                // A guest whose name contains "sara" goes first; two such quests fall through to
                // the unlock level comparison.
                bool isSara = guestRelated.Name.ToLower().Contains("sara");
                bool otherIsSara = obj2.guestRelated.Name.ToLower().Contains("sara");
                if (isSara != otherIsSara)
                {
                    return isSara ? -1 : 1;
                }
                // When the guest-name check ties, quests for guests with a lower UnlockLevel sort
                // first.
                if (guestRelated.UnlockLevel < obj2.guestRelated.UnlockLevel)
                {
                    return -1;
                }
                if (guestRelated.UnlockLevel > obj2.guestRelated.UnlockLevel)
                {
                    return 1;
                }
                return 0;
            }
            else if (CurrentState == Slot.Refresh)
            {
                // Refresh quests sort by remaining time, the one closest to becoming available
                // first; both timers exist here because the Refresh state requires a timer.
                if (refreshTimer.RemainingTimeAsSeconds < obj2.refreshTimer.RemainingTimeAsSeconds)
                {
                    return -1;
                }
                if (refreshTimer.RemainingTimeAsSeconds > obj2.refreshTimer.RemainingTimeAsSeconds)
                {
                    return 1;
                }
                return 0;
            }
            else
            {
                return 0;
            }
        }
    }
}
