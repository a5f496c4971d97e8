/*
 * Unity service that builds the guest list from a design sheet and owns at most one running dinner
 * party session. Awake defers guest creation until the declared dependencies are ready and
 * forwards every recipe completion to the held session. StartSession hooks the session's
 * completion event; on completion the service writes a blog entry with each invited guest's
 * opinion and the table visuals to the local player, starts the party cooldown timer and raises
 * the completed event. LoadFrom and SaveTo move guest food preferences and the session between
 * this object and its saved data, and the tweak actions drive the same paths for testing.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserData;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Timers;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
    [TweakableClass("General")]
    [DependsOn(typeof(LocalPlayer))]
    public class DinnerPartyService : MonoBehaviour
    {
        [SerializeField] private DinnerPartyConfig config;
        [SerializeField] private GuestsSheet guestsDataSheet;
        
        private ServiceReference<RecipeService> recipeService = new ServiceReference<RecipeService>();
        /// <summary>
        /// These references are static, so every instance of the service shares them.
        /// </summary>
        private static ServiceReference<GameConfigService> gameConfigService = new ServiceReference<GameConfigService>();
        private static ServiceReference<IUserDataService> userDataService = new ServiceReference<IUserDataService>();
        private ServiceReference<CameraController> cameraController = new ServiceReference<CameraController>();
        private ServiceReference<IWindowService> windowService = new ServiceReference<IWindowService>();
        /// <summary>
        /// Index into guests of the entry returned by SaraGuest, i.e. the first sheet record.
        /// </summary>
        private readonly int saraAvatarIndex = 0;

        private List<Guest> guests = new List<Guest>();
        private DinnerPartySession runningDinnerPartySession;

        [TweakableField]
        public List<Guest> Guests => guests;

        public Guest SaraGuest
        {
            get
            {
                // Returns null before PopulateGuests has run or when the sheet has no records.
                if(guests != null && guests.Count > saraAvatarIndex)
                {
                    return guests[saraAvatarIndex];
                }

                return null;
            }

        }

        public DinnerPartySession RunningDinnerPartySession => runningDinnerPartySession;
        
        [TweakableField(TweakFlag.ReadOnly)]
        public PersistentTimer PartyTimer
        {
            get
            {
                // Null when no LocalPlayer instance exists.
                return LocalPlayer.Instance != null ? LocalPlayer.Instance.PartyTimer : null;
            }
        }
            
        public bool IsRunningDinnerParty
        {
            get
            {
                // A completed session may still be held in the field; it counts as not running,
                // and StartSession is allowed to replace it.
                if(runningDinnerPartySession == null || runningDinnerPartySession.IsComplete)
                {
                    return false;
                }
                return true;
            }
        }

        public DinnerPartyConfig Config => config;


        protected virtual void Awake()
        {
            // Guest creation waits for dependencies, while the recipe completion subscription
            // happens immediately.
            this.WaitForDependencies(PopulateGuests);
            Events.Recipes.OnCompleted += OnRecipeCompleted;
        }

        private void OnRecipeCompleted(RecipeController recipeController)
        {
            // Only a null session is filtered out; a held session that is already complete still
            // receives the call.
            if (runningDinnerPartySession != null)
            {
                runningDinnerPartySession.OnRecipeCompleted(recipeController);
            }
        }

        private void PopulateGuests()
        {
            guests = new List<Guest>();
            // One Guest per sheet record in sheet order, which is why SaraGuest can rely on index
            // 0.
            foreach(GuestsRecord guestsData in guestsDataSheet)
            {
                Guest guest = new Guest(guestsData);
                guests.Add(guest);
                // Each lambda captures its own loop guest, so each tweak action levels up the
                // guest it is labelled with.
                if (TweakPanel.BuildHasTweakPanel)
                    TweakPanel.AddTweakAction(this, () => LevelUpGuest(guest), "Level up " + guest.ID + " (" + guest.Name + ")", DoAfterAction.Refresh);
            }
        }

        public List<Guest> GenerateAvailableGuests(List<Guest> exceptFor=null)
        {
            // Returns a new list of the guests whose IsAvailable is true, in sheet order.
            return guests.Where(g => g.IsAvailable).ToList();
        }

        public void ResetGuestPreferences(string guestID = null)
        {
            // A null or empty id clears every guest; an id that matches no guest changes nothing.
            if (string.IsNullOrEmpty(guestID))
            {
                foreach (Guest guest in guests)
                {
                    guest.ClearPreference();
                }
            }
            else
            {
                Guest guestToReset = guests.FirstOrDefault(g => g.ID == guestID);
                if (guestToReset != null)
                {
                    guestToReset.ClearPreference();
                }
            }


        }
        
        public bool StartSession(DinnerPartySession targetDinnerPartySession)
        {
            // Only an incomplete session blocks a start; a null or completed one is simply
            // replaced.
            if (runningDinnerPartySession != null && !runningDinnerPartySession.IsComplete)
            {
                Debug.LogError("There is a dinner party running, can't start a new one");
                return false;
            }
            // The daily count is increased before the session starts, so it counts even a session
            // that completes during StartDinnerParty.
            LocalPlayer.Instance.IncreaseDailyPartiesCount();
            runningDinnerPartySession = targetDinnerPartySession;
            // Subscribed before StartDinnerParty so that a session completing synchronously still
            // runs OnDinnerPartyComplete.
            runningDinnerPartySession.OnCompletedEvent += OnDinnerPartyComplete;
            Events.DinnerParties.OnStarted.Dispatch(runningDinnerPartySession);
            runningDinnerPartySession.StartDinnerParty();
            // Returns false when the session already completed inside StartDinnerParty.
            return !runningDinnerPartySession.IsComplete;
        }

        public void CancelSession()
        {
            if (runningDinnerPartySession == null || runningDinnerPartySession.IsComplete) {
                return;
            }

            // Unsubscribing first means that if forcing the recipes completes the session, no blog
            // entry, cooldown timer or completed event follows.
            runningDinnerPartySession.OnCompletedEvent -= OnDinnerPartyComplete;
            
            for(int i = 0; i < runningDinnerPartySession.RecipeControllers.Count; i++)
            {
                runningDinnerPartySession.RecipeControllers[i].ForceComplete();
            }
        }

        private void OnDinnerPartyComplete()
        {
            // Removing the handler keeps it to one run per session, even if the event fires again.
            runningDinnerPartySession.OnCompletedEvent -= OnDinnerPartyComplete;
            DinnerPartyBlogEntry currentBlogEntry = new DinnerPartyBlogEntry(runningDinnerPartySession);
            PopulateComments(currentBlogEntry);
            currentBlogEntry.SetTableCustomization(LocalPlayer.Instance.TableVisualsData);
            LocalPlayer.Instance.AddBlogEntry(currentBlogEntry);
            // The cooldown starts when a party completes, not when it starts.
            SetPartyTimer();
            DispatchDinnerPartyComplete();
        }

        public void SetPartyTimer()
        {
            DateTime startTime = DateTime.Now;
            // Add cooldown time (in seconds) to current time
            startTime = startTime.AddSeconds(gameConfigService.Reference.GeneralSettings.StartPartyCooldown);
            // Transform DateTime to valid round time
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, startTime.Minute, startTime.Second);

            // The target is now plus StartPartyCooldown seconds with the fraction of a second
            // dropped, and the timer length is that target minus a second reading of now; e.g. now
            // 12:00:00.750 and a cooldown of 300 gives target 12:05:00.000 and a length of about
            // 299.25 seconds.
            LocalPlayer.Instance.SetPartyTimer(new PersistentTimer(startTime - DateTime.Now, InitialTimerState.Running));
        }

        private void PopulateComments(DinnerPartyBlogEntry currentBlogEntry)
        {
            for(int i = 0; i < runningDinnerPartySession.InvitedGuests.Count; i++)
            {
                Guest invitedGuest = runningDinnerPartySession.InvitedGuests[i];
                // Happiness is judged against the running session and then selects the comment
                // text for that guest.
                Guest.Happiness happiness = invitedGuest.GetHappinessLevel(runningDinnerPartySession);
                
                string dinnerComment = invitedGuest.GetDinnerComment(happiness);

                GuestOpinion guestOpinion = new GuestOpinion(invitedGuest, happiness, dinnerComment);

                currentBlogEntry.AddGuestOpinion(guestOpinion);
            }
        }

        private void DispatchDinnerPartyComplete()
        {
            // The finished session stays in runningDinnerPartySession after this, so listeners and
            // later reads can still see it until StartSession or LoadFrom replaces it.
            Events.DinnerParties.OnCompleted(runningDinnerPartySession);
        }
        
        public void LoadFrom(DinnerPartyServiceData data)
        {
            // Null data leaves the guests and the current session untouched.
            if (data == null)
            {
                return;
            }

            if (data.guests != null)
            {
                // The dinner party service has the static reference to the existing guest objects (the ones with data from the design sheet). We only need to load the preferences IDs from the local player saved object, so if there is old data it's migrated for the new IDs dynamic
                foreach (var guestData in data.guests)
                {
                    // Saved entries whose ID matches no sheet guest are skipped, and sheet guests
                    // missing from the save keep their current preference.
                    Guest guest = guests.FirstOrDefault(g => g.ID == guestData.ID);
                    if (guest != null)
                    {
                        guest.UpdateFoodPreference(guestData.FoodPreference);
                    }
                }
            }

            // Populate session with game state data
            if(data.session != null)
            {
                // A saved session is rebuilt into a new object; if no session was saved, any held
                // session is kept.
                runningDinnerPartySession = new DinnerPartySession();
                runningDinnerPartySession.LoadFrom(data.session);
                if(runningDinnerPartySession.RecipeControllers.Count == 0)
                {
                    // A restored session with no recipe controllers is discarded, so
                    // IsRunningDinnerParty reports false.
                    runningDinnerPartySession = null;
                }
                else
                {
                    // The freshly built session has no subscribers, so the completion handler is
                    // attached here just as StartSession does.
                    runningDinnerPartySession.OnCompletedEvent += OnDinnerPartyComplete;
                }
            }
        }

        public void SaveTo(ref DinnerPartyServiceData data)
        {
            if (data == null)
            {
                // The ref parameter lets a caller pass null and receive the newly created object.
                data = new DinnerPartyServiceData();
            }

            if (runningDinnerPartySession != null)
            {
                if (data.session == null)
                {
                    data.session = new DinnerPartySessionData();
                }
                // An existing session data object is reused and overwritten; a held session is
                // saved even if it is already complete.
                runningDinnerPartySession.SaveTo(data.session);
            }
            else
            {
                // Clearing the field keeps stale session data from being restored by LoadFrom.
                data.session = null;
            }

            // Stores the list reference itself, so the saved data refers to the same Guest objects
            // the service holds.
            data.guests = guests;
        }

        [TweakAction]
        private void CreateDinnerParty()
        {
            if (IsRunningDinnerParty)
            {
                Debug.LogWarning("Already running dinner party");
                return;
            }

            var targetDinnerPartySession = new DinnerPartySession();
            // Picks one random available recipe at Level1 quality and grants a Level1 ingredient
            // bag through the cheat track location.
            targetDinnerPartySession.AddRecipe(new SelectedRecipe(Recipe.Values.Where(r => r.IsAvailable).ToList().Random<Recipe>(), IngredientQualityType.Level1, RecipeCompletionStatus.InProgress, null));
            var randomIngredientBag = IngredientBagItem.GetItem(IngredientQualityType.Level1);
            randomIngredientBag.Obtain("Cheat", TrackLocation.TweakPanel, null);
            // Invites the first two available guests, or fewer when fewer are available.
            var invitedGuests = GenerateAvailableGuests().Take(2).ToList();
            for (int i = 0; i < invitedGuests.Count; i++)
            {
                targetDinnerPartySession.AddGuest(invitedGuests[i]);
            }
            // The result of StartSession is ignored here.
            StartSession(targetDinnerPartySession);
        }

        [TweakAction]
        private void AddDinnerPartyTimer()
        {
            DateTime startTime = DateTime.Now;
            // Add cooldown time (in seconds) to current time
            startTime = startTime.AddSeconds(80);
            // Transform DateTime to valid round time
            startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, startTime.Minute, startTime.Second);

            LocalPlayer.Instance.SetPartyTimer(new PersistentTimer(startTime - DateTime.Now, InitialTimerState.Running));
        }

        [TweakAction]
        private void CreateAndCompleteDinnerParty()
        {
            CreateDinnerParty();
            // If a party was already running, CreateDinnerParty returns early and this skips the
            // steps of that existing session instead.
            for (int i = 0; i < runningDinnerPartySession.RecipeControllers.Count; i++)
            {
                runningDinnerPartySession.RecipeControllers[i].SkipAllSteps();
            }
        }

        [TweakAction]
        private void TestCurrencyRewards()
        {
            // Parses two currency rewards from a comma-separated reward string into a medium quest
            // reward box.
            Reward[] testRewards = RewardFabric.ParseRewardItems("200 SoftCurrency,10 HardCurrency");
            RewardBox testRewardBox = RewardBox.GenerateWithRewards(RewardBoxUsage.Quest, RewardBoxSize.Medium, testRewards);

            if (testRewardBox != null)
            {
                LocalPlayer.Instance.AddReward(testRewardBox);
            }
        }

        [TweakAction]
        private void TestDecorationRewards()
        {
            Reward[] testRewards = RewardFabric.ParseRewardItems("1 KitchenDecoration CSpiceJars");
            // Uses the first guest as the guest the reward box is generated for.
            GuestRewardBox testRewardBox = GuestRewardBox.Generate(testRewards, Guests[0]);

            if (testRewardBox != null)
            {
                LocalPlayer.Instance.AddReward(testRewardBox);
            }
        }

        private void LevelUpGuest(Guest guest)
        {
            // Guests already at MaxLevel are only logged.
            if(guest.Level < guest.MaxLevel)
            {
                bool levelUp;
                do
                {
                    levelUp = guest.LevelUp();
                }
                while (levelUp == false);
                // LevelUp is repeated until one call returns true, and then called once more after
                // the loop.
                guest.LevelUp();
            }

            // Logs the guest's name with the level reached.
            Debug.Log("Guest: "+guest.Name+" "+guest.Level);
        }
    }
}
