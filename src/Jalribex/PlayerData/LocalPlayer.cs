/*
 * Loads, holds and saves the data of the player on this device, and publishes it as a single
 * static instance once loading has finished. Loading starts in the static constructor after the
 * declared dependencies are ready. The data comes from local user storage, or else from the remote
 * private data on spilService, or else a new player is created. Callers register with WaitFor to
 * run once Instance is set. The class also keeps a blog coin reward that grows with elapsed time,
 * reward boxes, quests, achievements and per-recipe cook counts. It saves to local storage and,
 * unless told otherwise, uploads a private and a public copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pelsara.Framework.Core;
using Pelsara.Framework.Core.ApplicationInitialization;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserData;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.ObjectRenderer;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.PlayerData.Seasoning;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.Tools;
using Pelsara.Jalribex.UI.Phone.Notification;
using UnityEngine;

namespace Pelsara.Jalribex.PlayerData
{
	/// <summary>
	/// Extends Player with data that only the owning device keeps. Instance stays null until
	/// LoadOrCreateInstance or a later callback publishes it, so code that runs early should go
	/// through WaitFor instead of reading Instance directly.
	/// </summary>
	[Serializable]
	[TweakableClass("General")]
	[DependsOn(typeof(SpilService), typeof(IObjectRenderToTextureService))]
	public sealed class LocalPlayer : Player, ISingleton
	{
		public const string STORAGE_KEY = "LocalPlayer:data";
		/// <summary>
		/// Number of Level1 ingredient bags that InitializeNewPlayer grants to a freshly created
		/// player.
		/// </summary>
		private const int NEW_PLAYER_LEVEL_1_BAGS_COUNT = 3;
		/// <summary>
		/// Cap applied by AddBlogEntry. Only the newest entries are kept, at the front of
		/// blogEntries.
		/// </summary>
		private const int MAXIMUM_BLOG_POST_COUNT = 20;

		/// <summary>
		/// Save stops currentRoutine and drops nextRoutine before it writes, so no queued routine
		/// runs after a synchronous save.
		/// </summary>
		private Routine currentRoutine;
		private Routine nextRoutine;

		/// <summary>
		/// Per-guest level and experience, keyed by guest string. GetGuestLevel and GetGuestExp
		/// fall back to 1 and 0 for guests that have no entry.
		/// </summary>
		[SerializeField]
		private Dictionary<string, int> guestsLevel = new Dictionary<string, int>();
		[SerializeField]
		private Dictionary<string, int> guestsExp = new Dictionary<string, int>();

		/// <summary>
		/// Boxes granted from shop items, each paired with the item that is consumed when the box
		/// is removed. The field is not serialized, so these boxes last only for the session, and
		/// RewardCount does not count them.
		/// </summary>
		[NonSerialized]
		private Dictionary<RewardBox, RewardBoxItem> shopRewardBoxes = new Dictionary<RewardBox, RewardBoxItem>();

		/// <summary>
		/// Once hasNotifiedWaitListeners is true, WaitFor runs callbacks at once; before that they
		/// queue in callbacks until NotifyWaitListeners runs.
		/// </summary>
		private static bool hasNotifiedWaitListeners;
		private static List<Action> callbacks = new List<Action>();

		private static LocalPlayer instance;

		[SerializeField]
		private PersistentTimer lastFacebookPopupDate;
		[SerializeField]
		private bool showFacebookPopup;

		[SerializeField]
		private PersistentTimer followerRewardTimer;
		[SerializeField]
		private ObscuredObservableInt accumulatedBlogCurrency;

		[SerializeField]
		private ObscuredObservableInt dailyPartiesCount;

		[SerializeField]
		private List<RewardBox> rewardBoxes = new List<RewardBox>();
		[NonSerialized]
		private ReadOnlyCollection<Quest> readOnlyQuests;

		[SerializeField]
		private Locks locks = new Locks();
		[SerializeField]
		private Seasonings seasonings = new Seasonings();
		[SerializeField]
		private List<Quest> currentQuests = new List<Quest>();
		[SerializeField]
		private DailyChallengeQuest dailyChallengeQuest;
		[SerializeField]
		private PersistentTimer dailyChallengeTimer;
		[SerializeField]
		private PersistentTimer partyTimer;

		[NonSerialized]
		private IngredientBags.IngredientBags ingredientBags = new IngredientBags.IngredientBags();

		private static ServiceReference<FriendsService> friendsService;
		private static ServiceReference<DinnerPartyService> dinnerPartyService;
		private static ServiceReference<SpilService> spilService;
		private static ServiceReference<ProgressionService> progressionService;
		private static ServiceReference<GameConfigService> gameConfigService;
		private static ServiceReference<IWindowService> windowService;

		[SerializeField]
		private List<Achievement> achievements = new List<Achievement>();
		/// <summary>
		/// Lazy ID index over achievements. GetAchievementById builds it on first use, and
		/// RegisterAchievement keeps it current once it exists.
		/// </summary>
		private Dictionary<string, Achievement> idToAchievement;
		[SerializeField]
		private bool hasPlayedAllTutorials;
		[SerializeField]
		private HashSet<string> productsPurchased = new HashSet<string>();
		[NonSerialized]
		private ReadOnlyCollection<Achievement> readOnlyAchievements;

		[SerializeField]
		private Dictionary<Recipe, int> recipeToCookedCount = new Dictionary<Recipe, int>();
		/// <summary>
		/// Stored as a set of items that have not been seen yet, so any item never passed to
		/// SetUserHasSeenAsUnlocked counts as seen.
		/// </summary>
		[SerializeField]
		private HashSet<EnumItem> userHasNotSeenAsUnlocked = new HashSet<EnumItem>();

		[SerializeField]
		private Settings settings;

		/// <summary>
		/// Loading starts the first time the type is used. LoadOrCreateInstance runs only after
		/// typeof(LocalPlayer).WaitForDependencies invokes it.
		/// </summary>
		static LocalPlayer()
		{
			WaitForDependencies(LoadOrCreateInstance);
		}

		/// <summary>
		/// Only LoadOrCreateInstance calls this constructor. It gives locks the new level object
		/// and subscribes to follower-count changes and recipe completions, so those handlers are
		/// tied to this object.
		/// </summary>
		private LocalPlayer()
		{
			if (TweakPanel.BuildHasTweakPanel)
			{
				TweakPanel.RegisterTweakableObject(this);
			}
			{
				level = new ObscuredObservableInt();
				locks.SetLevel(level);
				if (TweakPanel.BuildHasTweakPanel)
				{
					TweakPanel.RegisterTweakableObject(locks);
				}
			}
			rewardBoxes = new List<RewardBox>();
			settings = new Settings();

			locks.FollowerCount.OnValueChangeEvent += OnFollowerCountChange;
			Events.Recipes.OnCompleted += OnRecipeCompleted;

			TweakPanel.AddTweakAction(this, () => Save(), "Save Local Player Data", DoAfterAction.Refresh);
			TweakPanel.AddTweakAction(this, () => SaveAsync(), "Save Async Local Player Data", DoAfterAction.Refresh);
		}

		public static LocalPlayer Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// After the instance has been published, the callback runs at once on the caller's stack.
		/// Before that, it runs later, in order of registration, inside NotifyWaitListeners.
		/// </summary>
		public static void WaitFor(Action callback)
		{
			if (hasNotifiedWaitListeners)
			{
				callback();
			}
			else
			{
				callbacks.Add(callback);
			}
		}

		private static void WaitForDependencies(Action callback)
		{
			typeof(LocalPlayer).WaitForDependencies(callback);
		}

		/// <summary>
		/// The flag is set before the loop runs. That way, a callback that calls WaitFor during the
		/// loop is run at once and is not added to the list being walked.
		/// </summary>
		private static void NotifyWaitListeners()
		{
			hasNotifiedWaitListeners = true;
			for (int i = 0; i < callbacks.Count; i++)
			{
				callbacks[i]();
			}
			callbacks.Clear();
		}

		/// <summary>
		/// Returns an empty array while the friends service is not ready, so callers never get null
		/// here.
		/// </summary>
		public IList<Player> Friends
		{
			get
			{
				if (!friendsService.IsReady)
				{
					return new Player[0];
				}
				return friendsService.Reference.Friends;
			}
		}

		[TweakableField(TweakFlag.ReadOnly)]
		public IList<Pelsara.Jalribex.PlayerData.Blog.BlogEntry> CombinedBlogEntries
		{
			get
			{
				if (!friendsService.IsReady)
				{
					return blogEntries;
				}
				return friendsService.Reference.CombinedBlogEntries;
			}
		}

		public bool HasResultToBeDisplayed
		{
			get
			{
				// Matches the exact runtime type, so subclasses of DinnerPartyBlogEntry are not
				// counted.
				return blogEntries
					.Where(entry => entry.GetType() == typeof(Pelsara.Jalribex.PlayerData.Blog.DinnerPartyBlogEntry))
					.Cast<Pelsara.Jalribex.PlayerData.Blog.DinnerPartyBlogEntry>()
					.Any(entry => !entry.DisplayedResults);
			}
		}

		/// <summary>
		/// Returns null until spilService is ready, so callers must check before reading Value.
		/// HardCurrency follows the same rule.
		/// </summary>
		public IObservableReadOnlyInt SoftCurrency
		{
			get
			{
				if (!spilService.IsReady)
				{
					return null;
				}
				return spilService.Reference.Inventory.SoftCurrency;
			}
		}

		public IObservableReadOnlyInt HardCurrency
		{
			get
			{
				if (!spilService.IsReady)
				{
					return null;
				}
				return spilService.Reference.Inventory.HardCurrency;
			}
		}

		[TweakableField(TweakFlag.ReadOnly)]
		public int FollowerCountAsInt
		{
			get
			{
				return FollowerCount.Value;
			}
		}

		public IObservableReadOnlyInt FollowerCount
		{
			get
			{
				return Locks.FollowerCount;
			}
		}

		public PersistentTimer LastFacebookPopupDate
		{
			get
			{
				return lastFacebookPopupDate;
			}
		}

		public bool ShowFacebookPopup
		{
			get
			{
				return showFacebookPopup;
			}
		}

		public PersistentTimer FollowerRewardTimer
		{
			get
			{
				return followerRewardTimer;
			}
		}

		public IObservableReadOnlyInt AccumulatedBlogCurrency
		{
			get
			{
				return accumulatedBlogCurrency;
			}
		}

		public IObservableReadOnlyInt DailyPartiesCount
		{
			get
			{
				return dailyPartiesCount;
			}
		}

		/// <summary>
		/// Builds a new array on each call, with persisted boxes first and then the session-only
		/// shop boxes.
		/// </summary>
		public RewardBox[] RewardBoxes
		{
			get
			{
				return rewardBoxes
					.Concat(shopRewardBoxes.Keys)
					.ToArray();
			}
		}

		/// <summary>
		/// Counts only the persisted rewardBoxes. Shop boxes do not affect RewardCount or
		/// HasRewardBoxes.
		/// </summary>
		public int RewardCount
		{
			get
			{
				return rewardBoxes.Count;
			}
		}

		public bool HasRewardBoxes
		{
			get
			{
				return RewardCount > 0;
			}
		}

		/// <summary>
		/// Coins grow as a power curve of the time since the timer started and are capped at the
		/// level maximum. For example, with CollectBlogMaxTime 3600, exponent 2, maximum 100 and
		/// 1800 s elapsed, floor((1800/3600)^2 × 100) = 25; with 10 accumulated coins the result is
		/// 35. At or past 3600 s the result stays at 100. With no timer the result is 0, and this
		/// also drops any accumulated coins.
		/// </summary>
		public int BlogCurrencyReward
		{
			get
			{
				if (FollowerRewardTimer == null)
				{
					return 0;
				}
				int collectBlogMaxTime = gameConfigService.Reference.GeneralSettings.CollectBlogMaxTime;
				float quadraticValueBlogProduction = gameConfigService.Reference.GeneralSettings.QuadraticValueBlogProduction;
				int numberOfCoins = (int)Math.Floor(
					Math.Pow(FollowerRewardTimer.ElapsedTime.TotalSeconds, quadraticValueBlogProduction) * 
					BlogMaxRewardCurrentLevel / 
					Math.Pow(collectBlogMaxTime, quadraticValueBlogProduction)
				);
				if (AccumulatedBlogCurrency != null)
				{
					numberOfCoins += AccumulatedBlogCurrency.Value;
				}
				return numberOfCoins >= BlogMaxRewardCurrentLevel
					? BlogMaxRewardCurrentLevel
					: numberOfCoins;
			}
		}

		public int BlogMaxRewardCurrentLevel
		{
			get
			{
				// Asks the progression service for the record at Level.Value + 1.
				return progressionService.Reference.BlogMaxRewardRecordForLevel(Level.Value + 1);
			}
		}

		public float ScoreToSellPriceMultiplier
		{
			get
			{
				return gameConfigService.Reference.GeneralSettings.ScoreSellPriceMultiplier;
			}
		}

		public Locks Locks
		{
			get
			{
				return locks;
			}
		}

		public Seasonings Seasonings
		{
			get
			{
				return seasonings;
			}
		}

		/// <summary>
		/// The read-only wrapper is created once and then reused. It wraps currentQuests, so it
		/// reflects later changes made by SetQuest and ClearQuests. Achievements works the same
		/// way.
		/// </summary>
		public IList<Quest> Quests
		{
			get
			{
				if (readOnlyQuests == null)
				{
					readOnlyQuests = currentQuests.AsReadOnly();
				}
				return readOnlyQuests;
			}
		}

		public DailyChallengeQuest DailyChallengeQuest
		{
			get
			{
				return dailyChallengeQuest;
			}
		}

		public PersistentTimer DailyChallengeTimer
		{
			get
			{
				return dailyChallengeTimer;
			}
		}

		public PersistentTimer PartyTimer
		{
			get
			{
				return partyTimer;
			}
		}

		public IngredientBags.IngredientBags IngredientBags
		{
			get
			{
				return ingredientBags;
			}
		}

		public IList<Achievement> Achievements
		{
			get
			{
				if (readOnlyAchievements == null)
				{
					readOnlyAchievements = achievements.AsReadOnly();
				}
				return readOnlyAchievements;
			}
		}

		public PlayerProgressionRecord CurrentProgressionRecord
		{
			get
			{
				return progressionService.Reference.CurrentLevelRecord;
			}
		}

		public Pelsara.Jalribex.PlayerData.Blog.DinnerPartyBlogEntry LastBlogEntry
		{
			get
			{
				// Returns the first dinner-party entry in CombinedBlogEntries order, or null. The
				// property is read again on each pass through the loop.
				for (int i = 0; i < CombinedBlogEntries.Count; ++i)
				{
					var blogEntry = CombinedBlogEntries[i];
					if (blogEntry.Type == Pelsara.Jalribex.PlayerData.Blog.BlogEntry.EntryType.DinnerParty)
					{
						return (Pelsara.Jalribex.PlayerData.Blog.DinnerPartyBlogEntry)blogEntry;
					}
				}
				return null;
			}
		}

		public int RecipesCooked
		{
			get
			{
				return recipeToCookedCount.Sum(keyValuePair => keyValuePair.Value);
			}
		}

		public Settings Settings
		{
			get
			{
				return settings;
			}
		}

		/// <summary>
		/// Reads MasteryLevel before and after the count goes up. The level-up event fires only
		/// when the value rose, and it passes newMastery + 1.
		/// </summary>
		private void OnRecipeCompleted(RecipeController recipeController)
		{
			int previousMastery = recipeController.Recipe.MasteryLevel;
			if (recipeToCookedCount.ContainsKey(recipeController.Recipe))
			{
				recipeToCookedCount[recipeController.Recipe]++;
			}
			else
			{
				recipeToCookedCount[recipeController.Recipe] = 1;
			}
			int newMastery = recipeController.Recipe.MasteryLevel;
			if (previousMastery < newMastery)
			{
				ActionExtensions.Dispatch(Events.Recipes.OnDishMasteryLevelUp, recipeController.Recipe, newMastery + 1);
			}
		}

		/// <summary>
		/// The first follower gained with no timer running starts a fresh full-length timer. A
		/// later gain while a timer exists banks the current reward into accumulatedBlogCurrency
		/// and replaces the timer with one for the remaining time. For example, with a 3600 s
		/// maximum and 1000 s elapsed, the new timer runs 2600 s. Losses do nothing while a timer
		/// exists.
		/// </summary>
		private void OnFollowerCountChange(int previousValue, int newValue, int change)
		{
			if (previousValue == 0 && followerRewardTimer == null)
			{
				StartBlogSoftCurrencyTimer();
			}
			else if (change > 0 && followerRewardTimer != null)
			{
				// This must run before the timer is replaced, because BlogCurrencyReward reads the
				// old timer's elapsed time.
				StoreAccumulatedBlogCurrency();
				followerRewardTimer = new PersistentTimer(new TimeSpan(0, 0, gameConfigService.Reference.GeneralSettings.CollectBlogMaxTime) - FollowerRewardTimer.ElapsedTime, InitialTimerState.Running);
				SaveAsync();
				PhoneNotification followerReward = new PhoneNotification(LocalizationKeys.NotificationCoinsReady.Key, OpenTablet);
				followerReward.SetFromSara();
				followerRewardTimer.OnCompletedEvent += (timer) =>
				{
					PhoneActionCenter.AddNotification(followerReward);
				};
			}
		}

		/// <summary>
		/// A null array or null item is skipped. Only Cuisine and Recipe unlocks produce blog
		/// entries; other unlock types are ignored.
		/// </summary>
		public void AddBlogEntry(params UnlockItem[] unlockItems)
		{
			if (unlockItems == null)
			{
				return;
			}
			for (int i = 0; i < unlockItems.Length; ++i)
			{
				var unlockItem = unlockItems[i];
				if (unlockItem == null)
				{
					continue;
				}
				switch (unlockItem.UnlockType)
				{
					case UnlockItem.Type.Cuisine:
						AddBlogEntry(new CuisineBlogEntry(((CuisineUnlockItem)unlockItem).Cuisine));
						continue;
					case UnlockItem.Type.Recipe:
						AddBlogEntry(new RecipeBlogEntry(((RecipeUnlockItem)unlockItem).Recipe));
						continue;
				}
			}
		}

		/// <summary>
		/// Newest entries go to index 0. When the list passes the cap, everything from index 20 on
		/// is removed. For example, 21 entries lose the entry at index 20, which is the oldest.
		/// </summary>
		public void AddBlogEntry(Pelsara.Jalribex.PlayerData.Blog.BlogEntry blogEntry)
		{
			blogEntry.SetPlayer(this);
			blogEntries.Insert(0, blogEntry);
			if (blogEntries.Count > MAXIMUM_BLOG_POST_COUNT)
			{
				blogEntries.RemoveRange(MAXIMUM_BLOG_POST_COUNT, blogEntries.Count - MAXIMUM_BLOG_POST_COUNT);
			}
		}

		public RecipeUnlockItem AddRecipeTip(RecipeTip recipeTip)
		{
			RecipeUnlockItem recipeUnlockItem = Locks.AddRecipeTip(recipeTip);
			AddBlogEntry(recipeUnlockItem);
			return recipeUnlockItem;
		}

		/// <summary>
		/// Unlocks returned by Locks.AddFollowers are posted to the blog and then returned to the
		/// caller.
		/// </summary>
		public List<UnlockItem> AddFollowers(int followerCount)
		{
			List<UnlockItem> unlockItems = Locks.AddFollowers(followerCount);
			AddBlogEntry(unlockItems.ToArray());
			return unlockItems;
		}

		/// <summary>
		/// Unsubscribes the quit and pause handlers first. Otherwise Save would write this object
		/// back to storage when the application quits after 5 seconds. Remote data is cleared only
		/// if spilService is ready at that moment.
		/// </summary>
		[TweakAction(Caption = "Reset progress")]
		private void ResetProgress()
		{
			ApplicationServices.Instance.OnApplicationQuitEvent -= OnApplicationQuit;
			ApplicationServices.Instance.OnApplicationPauseEvent -= OnApplicationPause;

			ServiceReference<IUserDataService> userDataService = new ServiceReference<IUserDataService>();
			userDataService.Reference.SetObject<LocalPlayer>(STORAGE_KEY, null);

			if (spilService.IsReady)
			{
				spilService.Reference.SetMyPrivatePlayerData(string.Empty, true);
				spilService.Reference.SetMyPublicPlayerData(string.Empty, true);
			}
			Routine.WaitForSeconds(5f, true, () =>
			{
				UnityEngine.Application.Quit();
			});
		}

		public void CollectFollowerCurrencyReward()
		{
			CollectFollowerCurrencyReward(null);
		}

		/// <summary>
		/// Both reads of BlogCurrencyReward happen before the timer restarts and the accumulated
		/// coins reset. Reversing this order would pay out 0.
		/// </summary>
		public void CollectFollowerCurrencyReward(Transform transmitter)
		{
			ActionExtensions.Dispatch(Events.Blog.OnCollectCurrency, BlogCurrencyReward);
			spilService.Reference.Inventory.AddCurrency(CurrencyType.Soft, BlogCurrencyReward, "Follower currency reward", TrackLocation.TabletHomeScreen, transmitter);
			StartBlogSoftCurrencyTimer();
			ResetAccumulatedBlogCurrency();
		}

		/// <summary>
		/// Replaces the object instead of setting its value. Anyone holding the object returned
		/// earlier by DailyPartiesCount keeps the old instance.
		/// </summary>
		public void ResetDailyPartiesCount()
		{
			dailyPartiesCount = new ObscuredObservableInt(0);
		}

		private void ResetAccumulatedBlogCurrency()
		{
			accumulatedBlogCurrency = new ObscuredObservableInt(0);
		}

		/// <summary>
		/// Hooks quit and pause to Save, and loads the avatar at 512×512 when one exists. It runs
		/// on every load path before the instance is published.
		/// </summary>
		private void AfterInitialization()
		{
			ApplicationServices.Instance.OnApplicationQuitEvent += OnApplicationQuit;
			ApplicationServices.Instance.OnApplicationPauseEvent += OnApplicationPause;

			if (Avatar != null)
			{
				Avatar.SetTextureDimensions(new Vector2(512f, 512f));
				Avatar.Load();
				Avatar.AnimatedTexture.Load();
			}
		}

		/// <summary>
		/// Saves only when the application is pausing (value is true), not when it resumes.
		/// </summary>
		private void OnApplicationPause(bool value)
		{
			if (value)
			{
				Save();
			}
		}

		private void OnApplicationQuit()
		{
			Save();
		}

		/// <summary>
		/// There are three outcomes. Locally stored data is used as is. Without local data, remote
		/// private data is parsed and saved locally only. If there is no remote data yet but the
		/// network is reachable, loading waits for spilService's data event, with
		/// InitializeNewPlayer as a fallback after 600 frames. When offline, a new player is
		/// created. Publishing on the non-waiting paths is deferred by 3 frames.
		/// </summary>
		private static void LoadOrCreateInstance()
		{
			ServiceReference<IUserDataService> userDataService = new ServiceReference<IUserDataService>();

			LocalPlayer player = userDataService.Reference.GetObject<LocalPlayer>(STORAGE_KEY);

			bool waitingForSpil = false;
			bool newPlayer = false;
			if (player == null)
			{
				player = new LocalPlayer();
				if (!string.IsNullOrEmpty(spilService.Reference.MyPrivateData))
				{
					player.Parse(spilService.Reference.MyPrivateData);
					player.Save(true);
				}
				else if (UnityEngine.Application.internetReachability != NetworkReachability.NotReachable)
				{
					waitingForSpil = true;
					spilService.Reference.OnMyDataLoadedEvent += player.LoadFromSpil;
					// Both this fallback and LoadFromSpil return early once instance is set, so
					// only the first of them publishes.
					Routine.WaitForNumberOfFrames(600, player.InitializeNewPlayer);
				}
				else
				{
					newPlayer = true;
				}
			}

			if (player.BlogCurrencyReward > 0 && player.FollowerRewardTimer == null)
			{
				player.StartBlogSoftCurrencyTimer();
			}

			player.AfterInitialization();

			if (!waitingForSpil)
			{
				Routine.WaitForNumberOfFrames(3, () =>
				{
					if (newPlayer)
					{
						player.InitializeNewPlayer();
					}
					else
					{
						instance = player;
						NotifyWaitListeners();
					}
				});
			}
		}

		/// <summary>
		/// Gives the starter bags and publishes this object. It does nothing if another path has
		/// already set the instance.
		/// </summary>
		private void InitializeNewPlayer()
		{
			if (instance != null)
			{
				return;
			}
			IngredientBags[Pelsara.Jalribex.PlayerData.IngredientBags.IngredientQualityType.Level1].Obtain(NEW_PLAYER_LEVEL_1_BAGS_COUNT, "First free ingredient bags", TrackLocation.StartUp);
			instance = this;
			NotifyWaitListeners();
		}

		/// <summary>
		/// Clears only the persisted reward boxes. Shop boxes stay in place.
		/// </summary>
		public void ResetAtTutorialStart()
		{
			rewardBoxes.Clear();
			Locks.ResetFollowers();
			Locks.LockRewardedKitchenVisuals();
		}

		/// <summary>
		/// If the event brings no private data, falls back to creating a new player. Save(true)
		/// keeps the freshly parsed data local and does not upload it again.
		/// </summary>
		private void LoadFromSpil()
		{
			if (instance != null)
			{
				return;
			}
			spilService.Reference.OnMyDataLoadedEvent -= LoadFromSpil;
			if (!string.IsNullOrEmpty(spilService.Reference.MyPrivateData))
			{
				Parse(spilService.Reference.MyPrivateData);
				Save(true);
				instance = this;
				NotifyWaitListeners();
			}
			else
			{
				InitializeNewPlayer();
			}
		}

		[TweakAction]
		public void Save(bool onlyLocal = false)
		{
			if (nextRoutine != null)
			{
				nextRoutine = null;
			}
			if (currentRoutine != null)
			{
				if (currentRoutine.Running)
				{
					currentRoutine.Stop();
				}
				currentRoutine = null;
			}
			StartSyncrhronousSaving(onlyLocal);
		}

		/// <summary>
		/// Writes this object to local storage under STORAGE_KEY. Unless onlyLocal is set and
		/// provided spilService is ready, it also uploads the full JSON as private data. It then
		/// uploads a fresh base Player filled by CopyFrom as public data, so fields declared only
		/// on LocalPlayer are not published.
		/// </summary>
		private void StartSyncrhronousSaving(bool onlyLocal)
		{
			ServiceReference<IUserDataService> userDataService = new ServiceReference<IUserDataService>();
			// The stored object is this object, which may not be published as Instance yet.
			userDataService.Reference.SetObject<LocalPlayer>(STORAGE_KEY, this);
			if (spilService.IsReady && !onlyLocal)
			{
				spilService.Reference.SetMyPrivatePlayerData(ToJson(), true);
				Player publicProfile = new Player();
				publicProfile.CopyFrom(this);
				spilService.Reference.SetMyPublicPlayerData(publicProfile.ToJson(), true);
			}
		}

		[TweakAction]
		public void SaveAsync(bool onlyLocal = false)
		{
			Save(onlyLocal);
		}

		private IEnumerator StartAsyncSaving(bool onlyLocal)
		{
			ServiceReference<IUserDataService> userDataService = new ServiceReference<IUserDataService>();
			userDataService.Reference.SetObject<LocalPlayer>(STORAGE_KEY, Instance);
			if (spilService.IsReady && !onlyLocal)
			{
				string jsonData = string.Empty;
				System.Threading.Thread encodePrivateData = new System.Threading.Thread(() =>
				{
					jsonData = ToJson();
				});
				encodePrivateData.Priority = System.Threading.ThreadPriority.Lowest;
				encodePrivateData.IsBackground = true;
				encodePrivateData.Start();
				while (encodePrivateData.IsAlive)
				{
					yield return null;
				}
				encodePrivateData.Join();
				spilService.Reference.SetMyPrivatePlayerData(ToJson(), true);
				Player publicProfile = new Player();
				publicProfile.CopyFrom(this);
				System.Threading.Thread encodePublicData = new System.Threading.Thread(() =>
				{
					jsonData = publicProfile.ToJson();
				});
				encodePublicData.Priority = System.Threading.ThreadPriority.Lowest;
				encodePublicData.IsBackground = true;
				encodePublicData.Start();
				while (encodePublicData.IsAlive)
				{
					yield return null;
				}
				encodePublicData.Join();
				spilService.Reference.SetMyPublicPlayerData(jsonData, true);
				if (nextRoutine != null)
				{
					currentRoutine = nextRoutine;
					nextRoutine = null;
					currentRoutine.Start();
				}
			}
		}

		[TweakAction]
		private void ClearLocalBlogEntries()
		{
			blogEntries.Clear();
			SaveAsync();
		}

		public void SetAvatar(AvatarData targetAvatarData)
		{
			avatar = targetAvatarData;
		}

		/// <summary>
		/// Also updates the PLAYER_NAME localization replacement. OnAfterDeserialize sets it again
		/// after loading.
		/// </summary>
		public void SetName(string targetName)
		{
			name = targetName;
			Localization.AddStringReplacement("PLAYER_NAME", name);
		}

		public void SetBlogName(string targetName)
		{
			blogName = targetName;
			Localization.AddStringReplacement("PLAYER_BLOG", blogName);
		}

		public int GetGuestLevel(string guest)
		{
			int result;
			if (guestsLevel.TryGetValue(guest, out result))
			{
				return result;
			}
			return 1;
		}

		public void SetGuestLevel(string guest, int level)
		{
			guestsLevel[guest] = level;
		}

		public int GetGuestExp(string guest)
		{
			int result;
			if (guestsExp.TryGetValue(guest, out result))
			{
				return result;
			}
			return 0;
		}

		public void SetGuestExp(string guest, int exp)
		{
			guestsExp[guest] = exp;
		}

		public override void OnAfterDeserialize()
		{
			base.OnAfterDeserialize();

			Localization.AddStringReplacement("PLAYER_NAME", name);
		}

		public Pelsara.Jalribex.PlayerData.Blog.DinnerPartyBlogEntry GetDinnerPartyToBeDisplayed()
		{
			return blogEntries
					.Where(entry => entry.GetType() == typeof(Pelsara.Jalribex.PlayerData.Blog.DinnerPartyBlogEntry))
					.Cast<Pelsara.Jalribex.PlayerData.Blog.DinnerPartyBlogEntry>()
					.FirstOrDefault(entry => !entry.DisplayedResults);
		}

		public void AddReward(RewardBox targetRewardBox)
		{
			rewardBoxes.Add(targetRewardBox);
		}

		/// <summary>
		/// The generated box becomes the dictionary key, so adding a box that is already present
		/// throws, as Dictionary.Add does.
		/// </summary>
		public void AddReward(RewardBoxItem item)
		{
			shopRewardBoxes.Add(item.GenerateRewardBox(), item);
		}

		/// <summary>
		/// Shop boxes consume their item before removal. Any other box is removed from the
		/// persisted list, and an unknown box is a no-op.
		/// </summary>
		public void RemoveReward(RewardBox targetRewardBox)
		{
			if (shopRewardBoxes.ContainsKey(targetRewardBox))
			{
				shopRewardBoxes[targetRewardBox].Consume("Opened reward", TrackLocation.RewardScreen);
				shopRewardBoxes.Remove(targetRewardBox);
			}
			else
			{
				rewardBoxes.Remove(targetRewardBox);
			}
		}

		[TweakAction]
		private void AddRandomReward()
		{
			LocalPlayer.Instance.AddReward(RewardBox.Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large));
		}

		[TweakAction]
		private void AddTutorialReward()
		{
			RewardBox reward = RewardBox.Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large);
			reward.ReplaceWithTutorialContents();
			LocalPlayer.Instance.AddReward(reward);
		}

		[TweakAction]
		private void AddRecipeReward()
		{
			RewardBox reward = RewardBox.Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large);
			reward.ReplaceWithRecipe();
			LocalPlayer.Instance.AddReward(reward);
		}

		[TweakAction]
		private void AddIngredientBagReward()
		{
			RewardBox reward = RewardBox.Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large);
			reward.ReplaceWithIngredientBag();
			LocalPlayer.Instance.AddReward(reward);
		}

		[TweakAction]
		private void AddRecipeTips()
		{
			RewardBox reward = RewardBox.Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large);
			reward.ReplaceWithRecipeTips();
			LocalPlayer.Instance.AddReward(reward);
		}

		[TweakAction]
		private void AddTableSeat()
		{
			RewardBox reward = RewardBox.Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large);
			reward.ReplaceWithTableSeat();
			LocalPlayer.Instance.AddReward(reward);
		}

		[TweakAction]
		private void AddInventorySlot()
		{
			RewardBox reward = RewardBox.Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large);
			reward.ReplaceWithInventorySlot();
			LocalPlayer.Instance.AddReward(reward);
		}

		[TweakAction]
		private void AddTableDecoration()
		{
			RewardBox reward = RewardBox.Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large);
			reward.ReplaceWithTableDecoration();
			LocalPlayer.Instance.AddReward(reward);
		}

		[TweakAction]
		private void AddKitchenDecoration()
		{
			RewardBox reward = RewardBox.Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large);
			reward.ReplaceWithKitchenDecorationReward();
			LocalPlayer.Instance.AddReward(reward);
		}

		/// <summary>
		/// Always starts a full CollectBlogMaxTime timer, replacing any current one. When the timer
		/// completes it posts a phone notification whose action opens the main home window.
		/// </summary>
		private void StartBlogSoftCurrencyTimer()
		{
			followerRewardTimer = new PersistentTimer(new TimeSpan(0, 0, gameConfigService.Reference.GeneralSettings.CollectBlogMaxTime), InitialTimerState.Running);

			PhoneNotification followerReward = new PhoneNotification(LocalizationKeys.NotificationCoinsReady.Key, OpenTablet);
			followerReward.SetFromSara();
			followerRewardTimer.OnCompletedEvent += (timer) =>
			{
				PhoneActionCenter.AddNotification(followerReward);
			};
		}

		public void SetNextFacebookPopupDate(int hours)
		{
			// Starts a timer of the given number of hours. SetPlayedTutorial uses 24.
			lastFacebookPopupDate = new PersistentTimer(new TimeSpan(0, hours, 0, 0), InitialTimerState.Running);
		}

		public void SetFacebookPopupEnabled(bool b)
		{
			showFacebookPopup = b;
		}

		private void OpenTablet()
		{
			windowService.Reference.Open(WindowID.Main.Home, false);
		}

		/// <summary>
		/// Overwrites the stored value whether or not it is higher, then saves.
		/// </summary>
		public void SetRecipeHighScore(Recipe recipe, float newHighScore)
		{
			recipeToHighScore[recipe] = newHighScore;
			SaveAsync();
		}

		public void ClearQuests()
		{
			currentQuests.Clear();
		}

		/// <summary>
		/// An index at or past the end appends the quest instead of placing it at that index. For
		/// example, with 1 quest, index 3 stores the quest at index 1.
		/// </summary>
		public void SetQuest(Quest quest, int index)
		{
			if (currentQuests.Count <= index)
			{
				currentQuests.Add(quest);
			}
			else
			{
				currentQuests[index] = quest;
			}
		}

		public void SetDailyChallengeQuest(DailyChallengeQuest dailyChallengeQuest)
		{
			this.dailyChallengeQuest = dailyChallengeQuest;
		}

		public void SetDailyChallengeTimer(PersistentTimer dailyChallengeTimer)
		{
			this.dailyChallengeTimer = dailyChallengeTimer;
		}

		public void SetPartyTimer(PersistentTimer partyTimer)
		{
			this.partyTimer = partyTimer;
		}

		/// <summary>
		/// Stores the current capped reward, which already includes the coins accumulated before,
		/// as the new accumulated total.
		/// </summary>
		public void StoreAccumulatedBlogCurrency()
		{
			ObscuredObservableInt accumulatedValue = new ObscuredObservableInt(BlogCurrencyReward);
			accumulatedBlogCurrency = accumulatedValue;
		}

		/// <summary>
		/// A missing count starts from 0, so the first call gives 1. Each call stores a new object
		/// rather than changing the old one.
		/// </summary>
		public void IncreaseDailyPartiesCount()
		{
			if (DailyPartiesCount == null)
			{
				ResetDailyPartiesCount();
			}
			ObscuredObservableInt updatedCount = new ObscuredObservableInt(dailyPartiesCount.Value + 1);
			dailyPartiesCount = updatedCount;
		}

		/// <summary>
		/// Removes every existing achievement with the same ID before appending, so each ID appears
		/// at most once after the call. The index is updated only if it has been built.
		/// </summary>
		public void RegisterAchievement(Achievement achievement)
		{
			for (int i = achievements.Count - 1; i >= 0; i--)
			{
				if (achievements[i].ID == achievement.ID)
				{
					achievements.RemoveAt(i);
				}
			}
			achievements.Add(achievement);
			if (idToAchievement != null)
			{
				idToAchievement[achievement.ID] = achievement;
			}
		}

		/// <summary>
		/// Builds the index on first call; if IDs repeat, later entries overwrite earlier ones.
		/// Returns null for unknown IDs.
		/// </summary>
		public Achievement GetAchievementById(string id)
		{
			if (idToAchievement == null)
			{
				idToAchievement = new Dictionary<string, Achievement>();
				for (int i = 0; i < achievements.Count; i++)
				{
					idToAchievement[achievements[i].ID] = achievements[i];
				}
			}
			Achievement result = null;
			idToAchievement.TryGetValue(id, out result);
			return result;
		}

		public void AddCurrency(CurrencyType type, int amount, string reason, TrackLocation location)
		{
			AddCurrency(type, amount, reason, location, null);
		}

		public void AddCurrency(CurrencyType type, int amount, string reason, TrackLocation location, Transform transmitter)
		{
			spilService.Reference.Inventory.AddCurrency(type, amount, reason, location, transmitter);
		}

		public int GetRecipeCookedCount(Recipe recipe)
		{
			int result;
			if (!recipeToCookedCount.TryGetValue(recipe, out result))
			{
				return 0;
			}
			return result;
		}

		public bool CanPayPrice(Price targetPrice)
		{
			return spilService.Reference.Inventory.CanPayPrice(targetPrice);
		}

		/// <summary>
		/// Also true whenever DevelopmentConfig.SkipTutorials is set, whatever the stored flag
		/// says.
		/// </summary>
		public bool HasPlayedTutorial()
		{
			return hasPlayedAllTutorials || DevelopmentConfig.SkipTutorials;
		}

		/// <summary>
		/// Marks tutorials as done, requests a live event, schedules the next popup date 24 hours
		/// out, and saves.
		/// </summary>
		public void SetPlayedTutorial()
		{
			hasPlayedAllTutorials = true;
			spilService.Reference.LiveEvent.RequestLiveEvent();
			SetNextFacebookPopupDate(24);
			SaveAsync();
		}

		public void ResetTutorial()
		{
			hasPlayedAllTutorials = false;
		}

		public void SetProductPurchased(string productId)
		{
			if (!productsPurchased.Contains(productId))
			{
				productsPurchased.Add(productId);
			}
		}

		public bool IsProductPurchased(string productId)
		{
			return productsPurchased.Contains(productId);
		}

		public bool GetUserHasSeenAsUnlocked(EnumItem item)
		{
			return !userHasNotSeenAsUnlocked.Contains(item);
		}

		/// <summary>
		/// Passing false adds the item to the not-seen set, and passing true removes it.
		/// </summary>
		public void SetUserHasSeenAsUnlocked(EnumItem item, bool hasSeenAsUnlocked)
		{
			if (!hasSeenAsUnlocked)
			{
				userHasNotSeenAsUnlocked.Add(item);
			}
			else
			{
				userHasNotSeenAsUnlocked.Remove(item);
			}
		}

		/// <summary>
		/// Runs three passes from the end. The first drops achievements whose reward box or its
		/// rewards are null. The second drops every duplicate except the copy at the lowest index:
		/// for IDs [A, B, A], index 2 matches index 0 and is removed. The third drops achievements
		/// whose ID has no record in achievementsSheet.
		/// </summary>
		public void CleanAchievements(AchievementsSheet achievementsSheet)
		{
			for (int i = achievements.Count - 1; i >= 0; i--)
			{
				if (achievements[i].RewardBox == null ||
					achievements[i].RewardBox.Rewards == null)
				{
					achievements.RemoveAt(i);
				}
			}
			for (int i = achievements.Count - 1; i >= 0; i--)
			{
				for (int j = 0; j < achievements.Count; j++)
				{
					if (i == j)
					{
						continue;
					}
					if (achievements[i].ID != achievements[j].ID)
					{
						continue;
					}
					achievements.RemoveAt(i);
					break;
				}
			}
			for (int i = achievements.Count - 1; i >= 0; i--)
			{
				Achievement achievement = achievements[i];
				bool foundAchievement = false;
				foreach (AchievementsRecord achievementRecord in achievementsSheet)
				{
					if (achievementRecord.Id == achievement.ID)
					{
						foundAchievement = true;
						break;
					}
				}
				if (!foundAchievement)
				{
					achievements.RemoveAt(i);
				}
			}
		}
	}
}
