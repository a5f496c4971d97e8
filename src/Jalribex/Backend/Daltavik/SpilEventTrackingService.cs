/*
 * Forwards gameplay, notification, social, tutorial and purchase events to the Spil SDK as named
 * custom analytics events. Start subscribes handlers to the game's static Events hub. Each handler
 * fills the one shared payload dictionary and then calls SendEventWithPayload, which logs the
 * event, sends it through SpilGames.Unity.Spil.Instance and leaves the dictionary empty. Because
 * the dictionary is shared, a handler must finish adding its keys and sending before the next
 * handler runs, or Dictionary.Add throws on a repeated key. Purchase handlers skip the payload and
 * call the SDK's dedicated IAP tracking methods instead.
 */
using System.Collections.Generic;

using Pelsara.Framework.ResourceAssets.Utils;
using Pelsara.Framework.TweakPanel;
using Pelsara.Jalribex.Build;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Seasoning;

using SpilGames.Unity.Base.Implementations;

using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik
{
	[TweakableClass("Backend")]
	public class SpilEventTrackingService : MonoBehaviour
	{
		#region Constants

		// alphabet letter used for tutorial step
		const string ALPHABET = "abcdefghijklmnopqrstuvwxyz";

		#region Event Names

		// General Events
		const string EVENT_NAME_TIME_ELAPSED_ON_LOAD = "timeElapLoad";

		// Generic Events
		const string EVENT_NAME_MILESTONE_ACHIEVED		= "milestoneAchieved";
		const string EVENT_NAME_PLAYER_LEVEL_UP			= "levelUp";
		const string EVENT_NAME_LEVEL_START				= "levelStart";
		const string EVENT_NAME_LEVEL_COMPLETE			= "levelComplete";
		const string EVENT_NAME_PLAYER_DIES				= "playerDies";
		const string EVENT_NAME_LEVEL_FAILED			= "levelFailed";
		const string EVENT_NAME_LEVEL_DISCARDED			= "levelDiscarded";

		// Notifications
		const string EVENT_NAME_ON_NOTIFICATION_SENT	= "notificationSent";
		const string EVENT_NAME_ON_NOTIFICATION_OPENED	= "notificationOpened";

		// Social related
		const string EVENT_NAME_FACEBOOK_SIGN_UP		= "signUpWithFacebook";
		const string EVENT_NAME_FACEBOOK_INVITED		= "friendAdded";
		const string EVENT_NAME_SEASONING_GIVEN			= "seasoningGiven";
		const string EVENT_NAME_SEASONING_RECEIVED		= "seasoningReceived";
		const string EVENT_NAME_IMPRESSION				= "impression";

		// In app purchases
		const string EVENT_NAME_IAP_FAILED				= "iapFailed";
		const string EVENT_NAME_IAP_PURCHASED			= "iapPurchased";
		const string EVENT_NAME_IAP_RESTORED			= "iapRestored";

		// Item use
		const string EVENT_NAME_EQUIP					= "equip";

		#endregion

		#region Event Parameter Keys

		/// <summary>
		/// Keys inside the payload dictionary, as opposed to the event names above.
		/// </summary>
		const string NOTIFICATION_ID_PARAM				= "uniqueNotificationId";
		const string IMPRESSION_PARAM					= "screenName";
		const string NAME_PARAM							= "name";
		const string LEVEL_PARAM						= "level";
		const string DIFFICULTY_PARAM					= "difficulty";
		const string SKU_ID								= "skuId";
		const string TYPE								= "type";
		const string SCORE_PARAM						= "score";
		/// <summary>
		/// Used as payload keys, not event names, by both OnEquip and OnUnequip for the single
		/// "equip" event.
		/// </summary>
		const string EVENT_NAME_EQUIPPED_ITEM			= "equippedItem";
		const string EVENT_NAME_EQUIPPED_TO				= "equippedTo";
		const string EVENT_NAME_UNEQUIPPED_FROM			= "unequippedFrom";

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Reads the SDK singleton on every access rather than caching it.
		/// </summary>
		SpilUnityImplementationBase SpilInstance
		{
			get
			{
				return SpilGames.Unity.Spil.Instance;
			}
		}

		#endregion

		/// <summary>
		/// Gates the Debug.Log output in SendEventWithPayload and in the three purchase handlers.
		/// </summary>
		private bool USE_DEBUG_LOGGING = true;
		/// <summary>
		/// Scratch buffer shared by every handler; it is expected to be empty whenever a handler
		/// starts adding keys.
		/// </summary>
		private Dictionary<string, object> payload = new Dictionary<string, object>();
		/// <summary>
		/// Also editable from the tweak panel, but Start overwrites it with the build configuration
		/// value.
		/// </summary>
		[TweakableField]
		private bool sendEventsToSlot = true;

		#region Unity Methods

		/// <summary>
		/// Sends out an event with the collected key-value pairs, if any.
		/// </summary>
		void SendEventWithPayload(string eventName)
		{
			// Logging runs before the send check, so events are still logged when sending is
			// disabled, and the payload is printed before it is cleared.
			if (USE_DEBUG_LOGGING)
			{
				LogEventForDebugging(eventName);
			}

			if (!sendEventsToSlot)
			{
				// Clearing here keeps the next handler's Add calls from hitting keys left over
				// from this event.
				payload.Clear();

				return;
			}

			// An event with no parameters uses the overload without a dictionary.
			if (payload.Count == 0)
			{
				SpilInstance.SendCustomEvent(eventName);
			}
			else
			{
				SpilInstance.SendCustomEvent(eventName, payload);
				payload.Clear();
			}
		}

		void LogEventForDebugging(string eventName)
		{
			// For example, a recipe start logs "TrackEvent: levelStart" followed by indented lines
			// such as "level: recipe_Soup".
			string log = "TrackEvent: " + eventName + "\n";

			foreach (KeyValuePair<string, object> entry in payload)
			{
				log += "    " + entry.Key + ": " + entry.Value + "\n";
			}

			Debug.Log(log);
		}

		void Start()
		{
			// Handlers are attached only here, so events raised before this component's Start are
			// not tracked.
			sendEventsToSlot = SingletonScriptableObject<BuildEnvironment>.Instance.BuildConfig.SendEventsToSlot;

			// Setup delegates		
			Events.Notifications.OnSent += OnNotificationSent;
			Events.Notifications.OnOpened += OnNotificationOpened;

			Events.TableItems.OnEquip += OnEquip;
			Events.TableItems.OnUnequip += OnUnequip;
			// OnImpression serves three sources: table item previews here, quest impressions and
			// Facebook impressions below.
			Events.TableItems.OnPreview += OnImpression;

			Events.Recipes.OnUnlocked += OnRecipeUnlocked;
			Events.Recipes.OnStartNew += OnRecipeStarted;
			Events.Recipes.OnCompleted += OnRecipeCompleted;
			Events.Recipes.OnHighScore += OnRecipeHighScore;

			Events.Cuisines.OnUnlocked += OnCuisineUnlocked;
			Events.Cuisines.OnComplete += OnCuisineCompleted;

			Events.Quests.OnStarted += OnQuestStarted;
			Events.Quests.OnCompleted += OnQuestCompleted;
			Events.Quests.OnDiscarded += OnQuestDiscarded;
			Events.Quests.OnCancelled += OnQuestCancelled;
			Events.Quests.OnImpression += OnImpression;

			Events.Achievements.OnCompleted += OnAchievementCompleted;
			Events.Recipes.OnDishMasteryLevelUp += OnDishMasteryLevelUp;
			Events.Player.OnLevelUp += OnPlayerLevelUp;

			Events.DinnerParties.OnStarted += OnPartyStarted;
			Events.DinnerParties.OnCompleted += OnPartyCompleted;
			Events.DinnerParties.OnFarewell += OnPartyFarewell;

			Events.Social.Facebook.OnLoginByUser += OnFacebookLoginByUser;
			Events.Social.Seasoning.OnSent += OnSeasoningSent;
			Events.Social.Seasoning.OnReceived += OnSeasoningReceived;

			Events.Social.Facebook.OnImpression += OnImpression;
			Events.Social.Facebook.OnFriendInvite += OnFriendInvite;

			Events.Tutorials.OnTutorialStepComplete += OnTutorialStepComplete;
			
			Events.Purchases.OnFailed += OnPurchaseFailed;
			Events.Purchases.OnPurchased += OnPurchasePurchased;
			Events.Purchases.OnRestored += OnPurchaseRestored;
		}

		/// <summary>
		/// Equip and unequip share one event name and differ only in which of equippedTo and
		/// unequippedFrom holds "table" and which holds an empty string.
		/// </summary>
		void OnEquip(string name)
		{
			payload.Add(EVENT_NAME_EQUIPPED_ITEM, name);
			payload.Add(EVENT_NAME_EQUIPPED_TO, "table");
			payload.Add(EVENT_NAME_UNEQUIPPED_FROM, string.Empty);

			SendEventWithPayload(EVENT_NAME_EQUIP);
		}

		void OnUnequip(string name)
		{
			payload.Add(EVENT_NAME_EQUIPPED_ITEM, name);
			payload.Add(EVENT_NAME_EQUIPPED_TO, string.Empty);
			payload.Add(EVENT_NAME_UNEQUIPPED_FROM, "table");

			SendEventWithPayload(EVENT_NAME_EQUIP);
		}

		#endregion

		#region Delegate Implementations

		#region Notifications Events

		void OnNotificationSent(string notificationText)
		{
			payload.Add(NOTIFICATION_ID_PARAM, notificationText);

			SendEventWithPayload(EVENT_NAME_ON_NOTIFICATION_SENT);
		}

		void OnNotificationOpened(string notificationText)
		{
			payload.Add(NOTIFICATION_ID_PARAM, notificationText);

			SendEventWithPayload(EVENT_NAME_ON_NOTIFICATION_OPENED);
		}

		#endregion

		#region Game Events

		/// <summary>
		/// Milestone names are built as a prefix plus the recipe name, for example
		/// "recipe_unlocked_Soup".
		/// </summary>
		void OnRecipeUnlocked(Recipe recipe)
		{
			payload.Add(NAME_PARAM, "recipe_unlocked_" + recipe.Name);

			SendEventWithPayload(EVENT_NAME_MILESTONE_ACHIEVED);
		}

		/// <summary>
		/// A recipe "Soup" gives level "recipe_Soup", and the difficulty is "cuisine_" plus the
		/// string form of the recipe's Cuisine value.
		/// </summary>
		void OnRecipeStarted(RecipeController recipeController)
		{
			payload.Add(LEVEL_PARAM, "recipe_" + recipeController.Recipe.Name);
			payload.Add(DIFFICULTY_PARAM, "cuisine_" + recipeController.Recipe.Cuisine);

			SendEventWithPayload(EVENT_NAME_LEVEL_START);
		}

		/// <summary>
		/// Sends two events in sequence; the first send clears the payload, which is what lets the
		/// second event add its own keys.
		/// </summary>
		void OnRecipeCompleted(RecipeController recipeController)
		{			
			payload.Add(NAME_PARAM, "recipe_completed_" + recipeController.Recipe.Name);
			// The score is added as the raw TotalScore value, while OnRecipeHighScore sends its
			// score as a string.
			payload.Add(SCORE_PARAM, recipeController.Score.TotalScore);

			SendEventWithPayload(EVENT_NAME_MILESTONE_ACHIEVED);

			payload.Add(LEVEL_PARAM, "recipe_" + recipeController.Recipe.Name);
			payload.Add(DIFFICULTY_PARAM, "cuisine_" + recipeController.Recipe.Cuisine);

			SendEventWithPayload(EVENT_NAME_LEVEL_COMPLETE);
		}

		void OnRecipeHighScore(Recipe recipe, float highScore)
		{
			payload.Add(NAME_PARAM, "recipe_highscore_" + recipe.Name);
			// float.ToString uses the current culture, so the decimal separator in the sent text
			// can vary by device.
			payload.Add(SCORE_PARAM, highScore.ToString());

			SendEventWithPayload(EVENT_NAME_MILESTONE_ACHIEVED);
		}

		void OnCuisineUnlocked(Cuisine cuisine)
		{
			payload.Add(NAME_PARAM, "cuisine_unlocked_" + cuisine.Name);

			SendEventWithPayload(EVENT_NAME_MILESTONE_ACHIEVED);
		}

		void OnCuisineCompleted(Cuisine cuisine)
		{
			payload.Add(NAME_PARAM, "cuisine_completed_" + cuisine.Name);

			SendEventWithPayload(EVENT_NAME_MILESTONE_ACHIEVED);
		}

		void OnQuestStarted(Quest quest)
		{
			payload.Add(LEVEL_PARAM, "quest_" + quest.StoryID);

			SendEventWithPayload(EVENT_NAME_LEVEL_START);
		}

		void OnQuestCompleted(Quest quest)
		{
			payload.Add(NAME_PARAM, "quest_completed" + quest.StoryID);

			SendEventWithPayload(EVENT_NAME_MILESTONE_ACHIEVED);

			payload.Add(LEVEL_PARAM, "quest_" + quest.StoryID);
			// The quest's follower reward is reported as the score of the level.
			payload.Add(SCORE_PARAM, quest.FollowersReward);

			List<string> requirements = new List<string>();
			foreach (Objective objective in quest.Requirements)
			{
				requirements.Add(objective.ToString());
			}
			// Each requirement's ToString output is joined with ", ", so two objectives give
			// "objA, objB".
			payload.Add(DIFFICULTY_PARAM, string.Join(", ", requirements.ToArray()));

			SendEventWithPayload(EVENT_NAME_LEVEL_COMPLETE);

			// Runs after the level-complete send has cleared the payload, so playerDies goes out
			// with no parameters.
			SendPlayerDiesEvent();
		}

		void OnQuestDiscarded(Quest quest)
		{
			payload.Add(LEVEL_PARAM, "quest_discarded" + quest.StoryID);

			SendEventWithPayload(EVENT_NAME_LEVEL_DISCARDED);
		}

		void OnQuestCancelled(Quest quest)
		{
			// A cancelled quest is reported as a failed level, unlike a discarded one, which has
			// its own event.
			payload.Add(LEVEL_PARAM, "quest_" + quest.StoryID);

			SendEventWithPayload(EVENT_NAME_LEVEL_FAILED);
		}

		void OnAchievementCompleted(Achievement achievement)
		{
			payload.Add(NAME_PARAM, "achievement_unlocked" + achievement.ID);

			SendEventWithPayload(EVENT_NAME_MILESTONE_ACHIEVED);
		}

		void OnDishMasteryLevelUp(Recipe recipe, int masteryLevel)
		{
			payload.Add(NAME_PARAM, "dish_mastery_" + recipe.Name);
			payload.Add(LEVEL_PARAM, masteryLevel.ToString());

			SendEventWithPayload(EVENT_NAME_MILESTONE_ACHIEVED);
		}

		void OnPlayerLevelUp(int level)
		{
			// The level is added as a boxed int, and the fixed objectId "user" marks it as a
			// player level.
			payload.Add(LEVEL_PARAM, level);
			payload.Add("objectId", "user");

			SendEventWithPayload(EVENT_NAME_PLAYER_LEVEL_UP);
		}

		void OnPartyStarted(DinnerPartySession dinnerPartySession)
		{
			// The whole handler is skipped when the daily party count is null, so no levelStart is
			// sent.
			if (LocalPlayer.Instance.DailyPartiesCount != null)
			{
				// PadLeft pads to at least three digits, so a count of 7 gives "dinnerparty_007";
				// larger counts are not truncated.
				payload.Add(LEVEL_PARAM, "dinnerparty_" + LocalPlayer.Instance.DailyPartiesCount.ToString().PadLeft(3, '0'));

				List<string> recipeNames = new List<string>();

				foreach (SelectedRecipe recipe in dinnerPartySession.Recipes)
				{
					recipeNames.Add(recipe.Recipe.Name);
				}
				// The session's recipe names, joined with ", ", are used as the difficulty value.
				payload.Add(DIFFICULTY_PARAM, string.Join(", ", recipeNames.ToArray()));

				SendEventWithPayload(EVENT_NAME_LEVEL_START);
			}
		}

		void OnPartyCompleted(DinnerPartySession dinnerPartySession)
		{
			if (LocalPlayer.Instance.DailyPartiesCount != null)
			{
				payload.Add(LEVEL_PARAM, "dinnerparty_" + LocalPlayer.Instance.DailyPartiesCount.ToString().PadLeft(3, '0'));

				List<string> recipeNames = new List<string>();

				foreach (SelectedRecipe recipe in dinnerPartySession.Recipes)
				{
					recipeNames.Add(recipe.Recipe.Name);
				}
				payload.Add(DIFFICULTY_PARAM, string.Join(", ", recipeNames.ToArray()));

				// Completion adds the followers to be gained as the score; otherwise it repeats
				// the start handler's keys.
				payload.Add(SCORE_PARAM, dinnerPartySession.FollowersToGainCount);

				SendEventWithPayload(EVENT_NAME_LEVEL_COMPLETE);
			}
		}

		/// <summary>
		/// Saying farewell after a party is reported through the same playerDies path as a
		/// completed quest.
		/// </summary>
		void OnPartyFarewell()
		{
			SendPlayerDiesEvent();
		}

		void SendPlayerDiesEvent()
		{
			// Does not count as player dying when player is still in tutorial mode.
			if (LocalPlayer.Instance.HasPlayedTutorial())
			{
				SendEventWithPayload(EVENT_NAME_PLAYER_DIES);
			}
		}

		/// <summary>
		/// Sends the event with no parameters, provided the payload is empty as expected.
		/// </summary>
		void OnFacebookLoginByUser()
		{
			SendEventWithPayload(EVENT_NAME_FACEBOOK_SIGN_UP);
		}

		/// <summary>
		/// The seasoning argument is not read; both seasoning handlers send bare events.
		/// </summary>
		void OnSeasoningSent(Seasoning seasoning)
		{
			SendEventWithPayload(EVENT_NAME_SEASONING_GIVEN);
		}

		void OnSeasoningReceived(Seasoning seasoning)
		{
			SendEventWithPayload(EVENT_NAME_SEASONING_RECEIVED);
		}

		#endregion

		#region Display and Input Events

		void OnImpression(string screenName)
		{
			// The type is always "inGameScreen", whichever of the three sources raised the
			// impression.
			const string IN_GAME_SCREEN = "inGameScreen";			

			payload.Add(IMPRESSION_PARAM, screenName);
			payload.Add(TYPE, IN_GAME_SCREEN);

			SendEventWithPayload(EVENT_NAME_IMPRESSION);
		}

		#endregion

		#region Social Events

		void OnFriendInvite()
		{
			SendEventWithPayload(EVENT_NAME_FACEBOOK_INVITED);
		}

		#endregion

		#region Tutorial Events

		void OnTutorialStepComplete(string nameOfTutorial, int stepNumber)
		{			
			// The string indexer throws IndexOutOfRangeException for a step number below 0 or
			// above 25.
			string alphabetLetter = ALPHABET[stepNumber].ToString();
			// For a tutorial named "intro" at step 1, the name is "tutorialStep_intro_b".
			string nameOfStep = string.Format("tutorialStep_{0}_{1}", nameOfTutorial, alphabetLetter);

			payload.Add(NAME_PARAM, nameOfStep);

			SendEventWithPayload(EVENT_NAME_MILESTONE_ACHIEVED);
		}

		#endregion

		#region In App Purchases

		void OnPurchaseFailed(string skuId, string error)
		{
			// Purchase handlers do their own logging and gating because they do not go through
			// SendEventWithPayload.
			if (USE_DEBUG_LOGGING)
			{
				Debug.LogFormat(
					"TrackEvent: OnPurchasePurchased, skuId = {0}, error = {1}",
					skuId,
					error
				);
			}
			
			if (sendEventsToSlot)
			{
				// Passes the error before the skuId, which is the reverse of this handler's
				// parameter order.
				SpilInstance.TrackIAPFailedEvent(error, skuId);
			}
		}

		void OnPurchasePurchased(string skuId, string transactionId, string token)
		{
			if (USE_DEBUG_LOGGING)
			{
				Debug.LogFormat(
					"TrackEvent: OnPurchasePurchased, skuId = {0}, tranactionId = {1}",
					skuId,
					transactionId,
					token
				);
			}
			
			if (sendEventsToSlot)
			{
				// The SDK receives the skuId, transaction id and token exactly as the purchase
				// event supplied them.
				SpilInstance.TrackIAPPurchasedEvent(
					skuId,
					transactionId,
					token
				);
			}
		}

		void OnPurchaseRestored(
			string skuId,
			string transactionId,
			string         originalPurchaseDate
		)
		{
			if (USE_DEBUG_LOGGING)
			{
				Debug.LogFormat(
					"TrackEvent: OnPurchasePurchased, skuId = {0}, tranactionId = {1}, originalPurchaseDate = {2}",
					skuId,
					transactionId,
					originalPurchaseDate
				);
			}

			if (sendEventsToSlot)
			{
				// The original purchase date string is forwarded unchanged to the SDK.
				SpilInstance.TrackIAPRestoredEvent(
					skuId,
					transactionId,
					originalPurchaseDate
				);
			}
		}

		#endregion

		#region General Events

		/// <summary>
		/// Public, so code outside the event hub calls this directly; the elapsed seconds are sent
		/// as text under the key "timeElap".
		/// </summary>
		public void TrackTimeElapsedOnLoad(float timeInSeconds)
		{							
			payload.Add("timeElap", timeInSeconds.ToString());

			SendEventWithPayload(EVENT_NAME_TIME_ELAPSED_ON_LOAD);
		}
		#endregion

		#endregion
	}
}
