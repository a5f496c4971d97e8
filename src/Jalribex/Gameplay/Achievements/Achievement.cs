/*
 * Wraps one objective as an achievement, adding sheet data, a platform achievement object and
 * reward state. Initialize copies the ID, order, localization keys, platform ID and reward box
 * from an AchievementsRecord. It then creates or reinitializes the objective, creates the Social
 * achievement once and subscribes to the objective's events. While the objective is incomplete,
 * its progress and completion events update percentCompleted and are passed on to the
 * AchievementService set by SetAchievementService, so that service must be attached before the
 * events fire. OnAfterDeserialize restores the subscriptions after loading.
 */
using System;
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Sheets;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Pelsara.Jalribex.Gameplay.Achievements
{
    public class Achievement : IComparable<Achievement>, ISerializationCallbackReceiver
    {
        [SerializeField]
        private string id;

        [SerializeField]
        private Objective objective;

        /// <summary>
        /// Not serialized, so it is null after loading until the owning service calls
        /// SetAchievementService.
        /// </summary>
        [NonSerialized]
        private AchievementService achievementService;

        /// <summary>
        /// Set to local time when the objective completes. CompareTo uses it to order completed
        /// achievements.
        /// </summary>
        [SerializeField]
        private DateTime completionDate;

        /// <summary>
        /// Not serialized. It is refilled from the sheet record in each Initialize.
        /// </summary>
        [NonSerialized]
        private string platformID;

        [SerializeField]
        protected RewardBox rewardBox;

        [SerializeField]
        private bool isRewardGiven;

        /// <summary>
        /// Index of the record in the achievements sheet. It is not serialized and is set again by
        /// each Initialize.
        /// </summary>
        [NonSerialized]
        private int order;

        /// <summary>
        /// These keys are rebuilt from the record in Initialize, so DisplayName and Description
        /// depend on Initialize having run.
        /// </summary>
        private LocalizationKey displayNameLocalizationKey;
        private LocalizationKey descriptionLocalizationKey;

        public string ID
        {
            get
            {
                return this.id;
            }
        }

        public Objective Objective
        {
            get
            {
                return this.objective;
            }
        }

        public ObjectiveState State
        {
            get
            {
                return this.objective.State;
            }
        }

        public DateTime CompletionDate
        {
            get
            {
                return this.completionDate;
            }
        }

        public string PlatformId
        {
            get
            {
                return this.platformID;
            }
        }

        public RewardBox RewardBox
        {
            get
            {
                return this.rewardBox;
            }
        }

        public bool IsRewardGiven
        {
            get
            {
                return this.isRewardGiven;
            }
        }

        public int Order
        {
            get
            {
                return this.order;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.displayNameLocalizationKey.Localized;
            }
        }

        /// <summary>
        /// Returns the raw key instead of the localized text. The phone notification uses it.
        /// </summary>
        public string DisplayNameLocalizationKey
        {
            get
            {
                return this.displayNameLocalizationKey.Key;
            }
        }

        public string Description
        {
            get
            {
                return this.descriptionLocalizationKey.Localized;
            }
        }

        public float Progress
        {
            get
            {
                return this.objective.Progress;
            }
        }

        public bool IsComplete
        {
            get
            {
                return this.objective.IsCompleted;
            }
        }

        public IAchievement UnityAchievement
        {
            get
            {
                return this.unityAchievement;
            }
        }

        /// <summary>
        /// Creates the Social achievement only once per instance. Progress from 0 to 1 becomes a
        /// percentage, so 0.25 becomes 25.
        /// </summary>
        private void CreateUnityAchievement()
        {
            if (this.unityAchievement != null)
            {
                return;
            }

            this.unityAchievement = Social.CreateAchievement();
            this.unityAchievement.id = this.ID;
            this.unityAchievement.percentCompleted = this.Progress * 100.0f;
        }

        internal void SetAchievementService(AchievementService achievementService)
        {
            this.achievementService = achievementService;
        }

        #region Init & Updating

        /// <summary>
        /// Overwrites the platform ID and reward box from the sheet, so a stored achievement picks
        /// up changed sheet data. An existing objective is reinitialized rather than replaced,
        /// which keeps its saved progress.
        /// </summary>
        public void Initialize(AchievementsRecord achievementsRecord, int order)
        {
            this.id = achievementsRecord.Id;
            this.order = order;

            this.displayNameLocalizationKey = new LocalizationKey(achievementsRecord.TitleLocalizationKey);
            this.descriptionLocalizationKey = new LocalizationKey(achievementsRecord.DescriptionLocalizationKey);

            if (this.objective == null)
            {
                this.objective = achievementsRecord.ObjectiveSettings.CreateObjective();
            }
            else
            {
                this.objective.Initialize(achievementsRecord.ObjectiveSettings);
            }

            this.platformID = achievementsRecord.PlatformID;
            this.rewardBox = achievementsRecord.RewardBox;

            this.CreateUnityAchievement();

            this.RegisterEvents();
        }



        #endregion Init & Updating

        #region Interface Impl

        /// <summary>
        /// Completed achievements sort before incomplete ones. Among completed ones, the newest
        /// completion date comes first. Among incomplete ones, the highest progress comes first.
        /// </summary>
        public int CompareTo(Achievement other)
        {
            if (this.IsComplete && other.IsComplete)
                return other.CompletionDate.CompareTo(this.CompletionDate);
            if (!this.IsComplete && !other.IsComplete)
                return other.Progress.CompareTo(this.Progress);
            // Mixed case: if this one is complete and the other is not, false.CompareTo(true)
            // gives -1, so this one sorts first.
            return other.IsComplete.CompareTo(this.IsComplete);
        }

        #endregion Interface Impl

        #region Public Methods

        public override string ToString()
        {
            return this.objective + " " + this.State;
        }

        /// <summary>
        /// Marks the reward as given only once, and only after completion. Any other call logs an
        /// error and changes nothing.
        /// </summary>
        public void SetRewardGiven()
        {
            if (this.IsComplete == false)
            {
                Debug.LogError("Quest not yet completed");
                return;
            }

            if (this.isRewardGiven)
            {
                Debug.LogError("rewardBox already given");
                return;
            }

     
            this.isRewardGiven = true;
        }

        #endregion Public Methods

        #region Event handling

        protected void RegisterEvents()
        {
            // Unsubscribing first keeps a second call, from Initialize after OnAfterDeserialize,
            // from subscribing the handlers twice.
            this.UnregisterEvents();
            // A completed objective is never subscribed, so loading a completed achievement fires
            // no further callbacks.
            if (this.objective.IsCompleted)
                return;

            this.objective.OnCompletedEvent += this.OnObjectiveCompleted;
            this.objective.OnProgressUpdatedEvent += this.OnObjectiveProgressUpdated;
        }

        protected void UnregisterEvents()
        {
            this.objective.OnCompletedEvent -= this.OnObjectiveCompleted;
            this.objective.OnProgressUpdatedEvent -= this.OnObjectiveProgressUpdated;
        }

        private void OnObjectiveProgressUpdated(Objective obj)
        {
            this.unityAchievement.percentCompleted = this.Progress * 100.0f;
            this.achievementService.HandleProgressUpdated(this);
        }

        /// <summary>
        /// Completion records the date and unsubscribes before notifying the service, so later
        /// objective events are ignored.
        /// </summary>
        private void OnObjectiveCompleted(Objective obj)
        {
            this.unityAchievement.percentCompleted = this.Progress * 100.0f;
            this.completionDate = DateTime.Now;
            this.UnregisterEvents();

            this.achievementService.HandleAchievementCompleted(this);
        }

        private IAchievement unityAchievement;
        #endregion Event handling

        #region Serialization

        public void OnBeforeSerialize()
        {

        }

        public void OnAfterDeserialize()
        {
            this.RegisterEvents();
        }

        #endregion
    }
}
