/*
 * Keeps one quest per dinner-party guest and a single daily challenge, all stored on LocalPlayer,
 * and raises the quest and daily-challenge events around them. Start defers Initialize until
 * dependencies are ready; Initialize then binds loaded quests to this service, fills empty guest
 * slots once the tutorial has been played, and starts or resumes the daily challenge and its
 * timer. Quests are drawn at random from questsSheet rows whose level range holds the player's
 * level. ReplaceQuest and ReplaceAllQuests swap quests in place, and quests report back through
 * HandleProgressUpdate and HandleQuestComplete. The daily timer runs to the next local midnight
 * and renews the challenge when it finishes.
 */
namespace Pelsara.Jalribex.Gameplay.Quests
{
    using System;
    using Framework.Core.ServiceLocator;
    using Framework.TweakPanel;
    using General;
    using General.Progress;
    using Sheets;
    using Objectives;
    using PlayerData;
    using Timers;
    using UnityEngine;
    using System.Collections.Generic;
    using System.Linq;
    using Debug = UnityEngine.Debug;
    using Tutorial;
    using UI.Phone.Notification;
    using DinnerParty;
    using Framework.UserInterface;
    using Localizations;

    [TweakableClass("Objectives")]
    [DependsOn(typeof(LocalPlayer))]
    public class QuestService : MonoBehaviour
    {
        //Reference
        private ServiceReference<DinnerPartyService> dinnerPartyService = new ServiceReference<DinnerPartyService>();
        private ServiceReference<ProgressionService> progressionService = new ServiceReference<ProgressionService>();
        private ServiceReference<GameConfig.GameConfigService> gameConfigService = new ServiceReference<GameConfig.GameConfigService>();

        [SerializeField]
        private QuestsSheet questsSheet;
        [SerializeField]
        private QuestStoriesSheet questStoriesSheet;

        /// <summary>
        /// One quest slot per dinner-party guest, so the slot count follows the guest list.
        /// </summary>
        private int QuestsCount => dinnerPartyService.Reference.Guests.Count;

        [TweakableField(TweakFlag.ReadOnly)]
        public IList<Quest> CurrentQuests => LocalPlayer.Instance != null ? LocalPlayer.Instance.Quests : null;
        [TweakableField(TweakFlag.ReadOnly)]
        public PersistentTimer DailyChallengeTimer => LocalPlayer.Instance != null ? LocalPlayer.Instance.DailyChallengeTimer : null;

        [TweakableField(TweakFlag.ReadOnly)]
        public DailyChallengeQuest DailyChallengeQuest => LocalPlayer.Instance == null ? null : LocalPlayer.Instance.DailyChallengeQuest;

        /// <summary>
        /// Holds the latest "new daily challenge" notification so ReplaceQuest can take it back out
        /// of PhoneActionCenter.
        /// </summary>
        private PhoneNotification targetNotification;

        private void Start()
        {
            // Initialize reads LocalPlayer.Instance at once through CurrentQuests, so it must not
            // run before that dependency is ready.
            this.WaitForDependencies(Initialize);
        }

        private void Initialize()
        {
            // A stored list whose first quest has no requirements is dropped whole before anything
            // binds to it.
            if (CurrentQuests.Count > 0 && CurrentQuests[0].Requirements.Count == 0)
            {
                LocalPlayer.Instance.ClearQuests();
            }

            for (int q = 0; q < CurrentQuests.Count; q++)
            {
                // Loaded quests get this service the same way generated ones do in
                // GenerateNewQuest.
                CurrentQuests[q].SetQuestService(this);
            }

            if (TutorialSystem.Instance.HasPlayedTutorial())
            {
                GenerateQuests();
            }

            //Handle daily quests
            if (DailyChallengeQuest == null || DailyChallengeTimer.IsFinished)
            {
                // A missing challenge or an expired timer starts a fresh one; otherwise the saved
                // challenge and timer are resumed.
                SetNewDailyChallengeQuest();
            }
            else
            {
                DailyChallengeQuest.SetQuestService(this);

                // Re-subscribes to the loaded timer, because event handlers are not restored with
                // the saved timer.
                DailyChallengeTimer.OnCompletedEvent += OnDailyChallegeTimerFinished;
            }

            if (TweakPanel.BuildHasTweakPanel)
            {
                for (int q = 0; q < CurrentQuests.Count; q++)
                {
                    // Copies q, because a C# for-loop variable is shared across iterations and
                    // every lambda would otherwise see its final value.
                    int questIndex = q;

                    TweakPanel.AddTweakAction(this, () => ObtainQuestReward(questIndex), "Obtain quest " + q, DoAfterAction.Refresh);
                }
            }
        }

        public void GenerateQuests()
        {
            IList<Quest> quests = CurrentQuests;
            List<Guest> possibleGuestsForQuests = new List<Guest>(dinnerPartyService.Reference.Guests);

            // Stored quests without a related guest are cleared so every slot can be regenerated
            // for a guest.
            if (quests.Count > 0 && quests[0].GuestRelated == null)
            {
                LocalPlayer.Instance.ClearQuests();
            }

            if (quests.Count < QuestsCount)
            {
                for (int index = 0; index < quests.Count; index++)
                {
                    // Guests who already have a quest leave the pool, so each guest holds at most
                    // one slot.
                    possibleGuestsForQuests.Remove(quests[index].GuestRelated);
                }

                int counter = 0;
                // Fills only the missing slots. With guests A, B, C and one quest for B, the pool
                // is [A, C], and slots 1 and 2 get A and C.
                for (int a = quests.Count; a < QuestsCount; a++)
                {
                    SetQuest(GenerateNewQuest(possibleGuestsForQuests[counter]), a);
                    counter++;
                }
            }
        }

         public void CheckQuestLocked()
        {
            IList<Quest> quests = CurrentQuests;

            for (int q = 0; q < quests.Count; q++)
            {
                if(quests[q].CurrentState == Quest.Slot.Locked)
                {
                    // A locked quest is swapped only once its guest is available again; the
                    // replacement keeps the same guest and raises no discard or complete event.
                    if (quests[q].GuestRelated.IsAvailable)
                        ReplaceQuest(quests[q]);
                }
            }
        }

        private void ObtainQuestReward(int questIndex)
        {
            CurrentQuests[questIndex].GiveReward(false, Backend.Daltavik.TrackLocation.TweakPanel);
        }

        [TweakAction]
        private void ObtainDailyChallengeReward()
        {
            DailyChallengeQuest.GiveReward(false, Backend.Daltavik.TrackLocation.TweakPanel);
        }

        [TweakAction]
        private void RefreshQuests()
        {
            ReplaceAllQuests();
        }

        private void SetQuest(Quest quest, int index)
        {
            LocalPlayer.Instance.SetQuest(quest, index);
            // Every quest stored through this helper raises OnStarted, whether it is new or a
            // replacement.
            Events.Quests.OnStarted.Dispatch(quest);
        }
        /// <summary>
        /// Queues the same notification that SetNewDailyChallengeQuest shows, without changing the
        /// current challenge.
        /// </summary>
        [TweakAction]
        private void CreateDailyChallengeNotification() 

        { 
             // 1) Instantiate notification with localization id.
             targetNotification = new PhoneNotification(LocalizationKeys.NotificationNewDailyQuestAvailable.Key, () =>
             { 
                 // 2) a) subscribe the notification with action to open the daily challenge windows
                 ServiceReference<IWindowService> winServiceRef = new ServiceReference<IWindowService>();
                 winServiceRef.Reference.Open(Framework.UserInterface.WindowID.Main.Challenges, false);
             });

            
 
             // 3) Set notification from Sara.
             targetNotification.SetFromSara();
            
             // 4) Add notification to the queue
             PhoneActionCenter.AddNotification(targetNotification);
         
        }
        public DailyChallengeQuest SetNewDailyChallengeQuest()
        {
            if (DailyChallengeTimer != null)
            {
                // Unhooks the old timer first, so its completion cannot renew the challenge again
                // after it has been replaced.
                DailyChallengeTimer.OnCompletedEvent -= OnDailyChallegeTimerFinished;
            }

            if (DailyChallengeQuest != null && !DailyChallengeQuest.IsCompleted)
            {
                // Only an unfinished challenge is cancelled; a completed one is left as it is.
                DailyChallengeQuest.Cancel();
            }

            //Show Notification
            targetNotification = 
                new PhoneNotification(LocalizationKeys.NotificationNewDailyQuestAvailable.Key, () =>
                {
                    ServiceReference<IWindowService> winServiceRef = new ServiceReference<IWindowService>();
                    winServiceRef.Reference.Open(Framework.UserInterface.WindowID.Main.Challenges, false);
                }
            );
            targetNotification.SetFromSara();
            PhoneActionCenter.AddNotification(targetNotification);

            DateTime date = DateTime.Now;
            date = date.AddHours(24);
            // Gives the next local midnight. At 15:30, adding 24 hours gives 15:30 the next day,
            // and truncating that gives 00:00 of that day, so the timer runs 8h30m.
            date = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);

            DailyChallengeQuest quest = GenerateNewDailyQuest(); 

            // The daily party count restarts together with each new challenge.
            LocalPlayer.Instance.ResetDailyPartiesCount();
            LocalPlayer.Instance.SetDailyChallengeQuest(quest);
            LocalPlayer.Instance.SetDailyChallengeTimer(new PersistentTimer((date - DateTime.Now), InitialTimerState.Running));

            DailyChallengeTimer.OnCompletedEvent += OnDailyChallegeTimerFinished;

            Events.DailyChallenge.OnStarted.Dispatch(quest);
            return quest;
        }

        private Quest GenerateNewQuest(Guest guestRelated, int lastQuestID = 0)
        {
            int playerLevel = LocalPlayer.Instance.Level.Value;

            // Excludes daily-challenge rows and keeps rows whose level range includes the player's
            // level, bounds inclusive: level 5 matches Min 3, Max 5.
            QuestsRecord[] questRecords = questsSheet.
                Where(r => r.ObjectiveSettings.ObjectiveType != ObjectiveType.DailyChallenge && r.PlayerLevelMin <= playerLevel && r.PlayerLevelMax >= playerLevel).ToArray();

            //Retry if multiple quests not allowed
            QuestsRecord questRecord;
            // Redraws until the objective type allows duplicates or no current quest already has
            // that type.
            do
            {
                questRecord = questRecords.Random();
            }
            while (!questRecord.ObjectiveSettings.ObjectiveType.AllowMultipleQuests() && HasQuestOfType(questRecord.ObjectiveSettings.ObjectiveType));

            Quest quest = new Quest(guestRelated);
            quest.Initialize(questRecord);
            quest.SetQuestID(0);
            quest.SetQuestService(this);

            return quest;
        }

        private bool HasQuestOfType(ObjectiveType type)
        {
            for (int q = 0; q < CurrentQuests.Count; q++)
            {
                Quest currentQuest = CurrentQuests[q];

                if (currentQuest == null)
                {
                    continue;
                }

                // Null slots are skipped, so slots cleared by ReplaceAllQuests don't block a type
                // while quests are being regenerated.
                if (currentQuest.Objective.Type == type)
                {
                    return true;
                }
            }

            return false;
        }

        private DailyChallengeQuest GenerateNewDailyQuest()
        {
            int playerLevel = LocalPlayer.Instance.Level.Value;

            // Only daily-challenge rows in the player's level range qualify here.
            QuestsRecord[] questRecords = questsSheet.
                Where(r => r.ObjectiveSettings.ObjectiveType == ObjectiveType.DailyChallenge && r.PlayerLevelMin <= playerLevel && r.PlayerLevelMax >= playerLevel).ToArray();

            QuestsRecord questRecord = questRecords.Random();

            DailyChallengeQuest quest = new DailyChallengeQuest();
            quest.Initialize(questRecord);

            quest.SetQuestService(this);
            return quest;
        }

        public Quest ReplaceQuest(Quest quest, bool discarded = false, bool completed = false)
        {
            if (quest is DailyChallengeQuest)
            {
                // The pending daily notification is withdrawn whenever a daily challenge is
                // replaced.
                if (targetNotification != null)
                {
                    PhoneActionCenter.Remove(targetNotification);
                    targetNotification = null;
                }

                // A daily challenge is renewed only after its timer has run out; before that the
                // caller gets null.
                return DailyChallengeTimer.IsFinished ? SetNewDailyChallengeQuest() : null;
            }

            // IndexOf gives -1 for a quest not in the list; the quest is stored back at its own
            // slot before its successor is built.
            int currentQuestIndex = CurrentQuests.IndexOf(quest);
            LocalPlayer.Instance.SetQuest(quest, currentQuestIndex);

            // The successor keeps the same guest, so the guest-to-slot mapping stays intact.
            Quest nextQuest = GenerateNewQuest(quest.GuestRelated, quest.QuestID);

            if (discarded)
            {
                Events.Quests.OnDiscarded.Dispatch(quest);
                quest.Cancel();
            }

            if (completed)
            {
                // A guest's quest handed in on the quest screen is reported completed (a daily
                // challenge was renewed above, without it).
                Events.Quests.OnCompleted.Dispatch(quest);

                // A completed quest's successor waits a cooldown whose length, in seconds, comes
                // from the general game settings.
                nextQuest.SetTimer(TimeSpan.FromSeconds(gameConfigService.Reference.GeneralSettings.QuestTimerCooldown));
            }

            SetQuest(nextQuest, currentQuestIndex);

            return nextQuest;
        }


        public void ReplaceAllQuests()
        {
            // Works on a copy, so clearing the stored slots below does not change the list being
            // walked.
            IList<Quest> quests = CurrentQuests.ToList();

            // Cancel all
            for (int q = 0; q < quests.Count; q++)
            {
                if (quests[q] == null) continue;
                quests[q].Cancel();
            }

            // Clear all
            for (int q = 0; q < quests.Count; q++)
            {
                // All slots are emptied before any regeneration, so the type check in
                // GenerateNewQuest only sees quests already regenerated in this pass.
                LocalPlayer.Instance.SetQuest(null, q);
            }

            for (int q = 0; q < quests.Count; q++)
            {
                // Each new quest takes over the guest of the quest that held the slot before.
                Quest nextQuest = GenerateNewQuest(quests[q].GuestRelated, quests[q].QuestID);

                SetQuest(nextQuest, q);
            }
        }


        #region Quest Events
        internal void HandleProgressUpdate(Quest quest)
        {
            Debug.Log("Quest progress updated: " + quest);

            // Routes on the runtime type, because daily challenges and guest quests use separate
            // event channels.
            if (quest is DailyChallengeQuest)
            {
                Events.DailyChallenge.OnProgressUpdated.Dispatch((DailyChallengeQuest)quest);
            }
            else
            {
                Events.Quests.OnProgressUpdated.Dispatch(quest);
            }
        }

        internal void HandleQuestComplete(Quest quest)
        {
            Debug.Log("Quest completed: " + quest);

            // Only daily challenges raise a completion event here; a guest quest's OnCompleted is
            // raised in ReplaceQuest when it is handed in.
            if (quest is DailyChallengeQuest)
            {
                Events.DailyChallenge.OnCompleted.Dispatch((DailyChallengeQuest)quest);
            }
        }

        private void OnDailyChallegeTimerFinished(PersistentTimer timer)
        {
            // Unsubscribing first makes each timer fire this handler at most once.
            timer.OnCompletedEvent -= OnDailyChallegeTimerFinished;

            // A timer that has already been replaced is ignored, so only the current one can renew
            // the challenge.
            if (timer != DailyChallengeTimer)
            {
                return;
            }

            // A completed challenge whose reward has not been given is kept; every other case
            // starts a new challenge here.
            if (DailyChallengeQuest.IsCompleted && !DailyChallengeQuest.IsRewardGiven)
            {
            }
            else
            {
                SetNewDailyChallengeQuest();
            }
        }
        #endregion

        private QuestStoriesRecord GetQuestStory(ObjectiveType type)
        {
            List<QuestStoriesRecord> StoriePool = questStoriesSheet.GetQuestStories(type);

            // A type with no story pool yields no story.
            if (StoriePool == null)
                return null;

            QuestStoriesRecord record;
            // Redraws until the story is not used by any current quest.
            do
            {
                record = StoriePool.Random();
            }
            while (HasQuestWithStory(record));

            return record;
        }

        private bool HasQuestWithStory(QuestStoriesRecord questStoriesRecord)
        {
            for (int q = 0; q < CurrentQuests.Count; q++)
            {
                Quest currentQuest = CurrentQuests[q];

                if (currentQuest == null)
                {
                    continue;
                }

                // Stories are matched by ID, comparing the quest's StoryID with the record's
                // GetStoryID.
                if (currentQuest.StoryID == questStoriesRecord.GetStoryID())
                {
                    return true;

                }
            }

            return false;
        }
    }
}
