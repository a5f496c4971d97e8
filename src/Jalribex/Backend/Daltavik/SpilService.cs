using Newtonsoft.Json;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Social.Facebook;
using Pelsara.Framework.TweakPanel;
using Pelsara.Jalribex.Backend.Facebook;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.General;
using SpilGames.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Pelsara.Jalribex.Backend.Daltavik
{
    [TweakableClass("Backend")]
    [DependsOn(typeof(IInAppPurchaseService))]
    public class SpilService : AutoRegisterService<SpilService>
    {
        #region Types

        public delegate void OnOtherUserDataUpdatedDelegate(IList<string> updatedUserIds);

        #endregion

        public const string FACEBOOK_PROVIDER_ID = "facebook";

        [NonSerialized] private Inventory inventory;
        public Inventory Inventory => inventory;
        [NonSerialized] private Shop shop;
        public Shop Shop => shop;


        public string SpilBundleID
        {
            get { return spilBehaviour.CustomBundleId; }
        }
        
        #region Events

        #region OtherUserData

        private OnOtherUserDataUpdatedDelegate onOtherUserDataUpdatedEvent;

        /// <summary>
        /// The event that's invoked when other user data has loaded.
        /// </summary>
        public event OnOtherUserDataUpdatedDelegate OnOtherUserDataUpdatedEvent
        {
            add
            {
                //If event is invoked, and has new subscriber, invoke event for subscriber to make sure it has all of the events.
                if (otherPlayerData != null)
                {
                    // A late subscriber gets every currently cached user id at once, then joins
                    // for later updates; it is invoked before being added, so it is not called
                    // twice for the same snapshot.
                    value.Invoke(otherPlayerData.Keys.ToList());
                }

                onOtherUserDataUpdatedEvent += value;
            }
            remove
            {
                onOtherUserDataUpdatedEvent -= value;
            }
        }

        #endregion

        #region LocalPlayerData

        /// <summary>
        /// Signifies whether data has been loaded.
        /// </summary>
        private bool myDataHasBeenLoaded;


        /// <summary>
        /// An event that's invoked when the local player's data has been loaded.
        /// </summary>
        private Action onMyDataLoadedEvent;

        /// <summary>
        /// An event that's invoked when the local player's data has been loaded. 
        /// This event makes sure this event will be called if a new subscriber is added at a logic late time.
        /// </summary>
        public event Action OnMyDataLoadedEvent
        {
            add
            {
                //If event is invoked, and has new subscriber, invoke event for subscriber to make sure it has all of the events.
                if (myDataHasBeenLoaded)
                {
                    // Once the private state has loaded, a late subscriber is called right away
                    // and never stored, so removing it afterwards has no effect.
                    value.Invoke();
                }
                else // We will only store the event for the next time.
                {
                    onMyDataLoadedEvent += value;
                }
            }
            remove
            {
                onMyDataLoadedEvent -= value;
            }
        }

        #endregion

        #endregion


        #region User data

        [TweakableField(TweakFlag.ReadOnly)]
        private string userId;

        /// <summary>
        /// Used to retrieve user id known by Spil.
        /// When a user has successfully logged in with Facebook, the Facebook user id will be known by Spil.
        /// (SetUserId has to explicitly be called by us, just adding the Facebook SDK to Spil wins't do.
        /// </summary>
        public string UserId
        {
            get
            {
                // Refreshes the cached id from the SDK on every read; before the SDK exists the
                // last cached value (possibly null) is returned.
                if (spilInstance != null)
                {
                    userId = spilInstance.GetUserId();
                }

                return userId;
            }
        }
        
        [TweakableField(TweakFlag.ReadOnly)]
        private string spilUserId;
        /// <summary>
        /// Used to retrieve the Spil user id.
        /// </summary>
        public string SpilUserId
        {
            get
            {
                if (spilInstance != null)
                {
                    spilUserId = spilInstance.GetSpilUserId();
                }

                return spilUserId;
            }
        }

        private string myPrivateData;

        /// <summary>
        /// The player data of the local player. (Private written by the player)
        /// </summary>
        public string MyPrivateData
        {
            get
            {
                // Loaded from the SDK only once; later reads return the cached string until it is
                // reset to null or overwritten by a setter.
                if (myPrivateData == null && spilInstance != null)
                {
                    myPrivateData = spilInstance.GetPrivateGameState();
                }

                return myPrivateData;
            }
        }
        
        private string myPublicData;
        /// <summary>
        /// The player data of the local player. (Public written by the player) 
        /// </summary>
        public string MyPublicData
        {
            get
            {
                if (myPublicData == null && spilInstance != null)
                {
                    myPublicData = spilInstance.GetPublicGameState();
                }

                return myPublicData;
            }
        }

        [TweakAction]
        private void TestSetPrivateData()
        {
            SetMyPrivatePlayerData("TEST PRIVATE DATA " + UnityEngine.Random.Range(1000, 4000), false);

            // Clearing the cache makes the next read of MyPrivateData fetch the state back from
            // the SDK, so the round trip can be checked.
            myPrivateData = null;
        }

        [TweakAction]
        private void TestSetPublicData()
        {
            SetMyPublicPlayerData("TEST PUBLIC DATA " + UnityEngine.Random.Range(4000, 9000), false);

            // Clearing the cache makes the next read of MyPublicData fetch the state back from the
            // SDK.
            myPublicData = null;
        }
        #endregion

        #region Game config data

        /// <summary>
        /// Throws if read before InitializeSpilSDK has set spilInstance.
        /// </summary>
        public string GameConfigString => spilInstance.GetConfigAll();
        
        #endregion

        #region Sub services

        
        private Ads ads;

        private SplashScreen splashScreen;
        private LiveEvent liveEvent;
        private DeepLinking deepLinking;

        /// <summary>
        /// A reference to Spil's Ads.
        /// </summary>
        public Ads Ads => ads;

        /// <summary>
        /// A reference to Spil's splash screen.
        /// This can be shown to the user when any of the shop items has shouldBeOfferedAsSplashscreenEveryXHours.
        /// </summary>
        public SplashScreen SplashScreen => splashScreen;

        /// <summary>
        /// A reference to Spil's live event.
        /// 
        /// This is currently used when loading config from Spil, but should also be used when setting player state.
        /// </summary>
        public LiveEvent LiveEvent => liveEvent;

        #endregion

        #region SpilSDK internals

        private SpilGames.Unity.Spil spilBehaviour;
        private SpilGames.Unity.Base.Implementations.SpilUnityImplementationBase spilInstance;

        #endregion

        #region Service references

        private ServiceReference<SaraFacebookService> facebookService;

        #endregion

        #region Other user's data

        [SerializeField, TweakableField]
        private float updateEveryXSeconds = 30;
        
        private bool otherUserDataRequestInProgress;

        private Dictionary<string, string> otherPlayerData = null;

        /// <summary>
        /// Used below TweakPanel to debug other user player data and read the content into a readable format.
        /// </summary>
        /// <returns></returns>
        [TweakableField(TweakFlag.ReadOnly)]
        private List<string> OtherPlayerDataAsList
        {
            get
            {
                List<string> returnList = new List<string>();

                if (otherPlayerData == null)
                    return returnList;

                foreach (var pair in otherPlayerData)
                {
                    string playerDataContent = "null";

                    if (!string.IsNullOrEmpty(pair.Value))
                    {
                        // Values longer than 50 characters are cut to their first 50 plus "...",
                        // so the panel stays readable; null or empty values show as "null".
                        if (pair.Value.Length > 50)
                            playerDataContent = pair.Value.Substring(0, 50) + "...";
                        else
                            playerDataContent = pair.Value;
                    }
                        
                    returnList.Add(pair.Key + ": " + playerDataContent);
                }

                return returnList;
            }
        }

        #endregion

        #region Unity

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        protected override void Awake()
        {
            // A second copy, for example from reloading a scene that holds this object, destroys
            // itself and skips registration so only one service exists.
            if (ServiceLocator.Instance.HasService<SpilService>())
            {
                autoRegisterService = false;
                Destroy(gameObject);
                return;
            }
            
            base.Awake();

            // Detaching from the parent is required before DontDestroyOnLoad, which only applies
            // to root objects.
            transform.SetParent(null);

            DontDestroyOnLoad(gameObject);

            // The SDK must exist before extensions are looked up and before the privacy callback
            // is hooked to Spil.Instance.
            InitializeSpilSDK();

            GetExtensions();

            deepLinking.Initialize();

            // Extensions are only initialized after the privacy policy status is reported; when no
            // check is required the flow continues immediately.
            if (SpilGames.Unity.Spil.CheckPrivacyPolicy)
            {
                SpilGames.Unity.Spil.Instance.OnPrivacyPolicyStatus += PrivacyPolicyStatusAccepted;
            }
            else
            {
                PrivacyPolicyStatusAccepted(false);
            }
        }

        private void PrivacyPolicyStatusAccepted(bool accepted)
        {
            // The accepted flag is ignored; any reported status continues initialization once the
            // declared dependencies are ready.
            this.WaitForDependencies(InitializeExtensions);
        }

        private void InitializeSpilSDK()
        {
            spilBehaviour = gameObject.GetComponent<SpilGames.Unity.Spil>();
            
            if (spilBehaviour == null)
            {
                spilBehaviour = gameObject.AddComponent<SpilGames.Unity.Spil>();
            }


            spilInstance = SpilGames.Unity.Spil.Instance;
            
            // The project id must be set on the behaviour before Initialize is called.
            spilBehaviour.ProjectId = Utils.SingletonScriptableObject<Pelsara.Jalribex.Assets.Scripts.Backend.Spil.SpilSettings>.Instance.ProjectId;

            //Subscribe to an event to store player data to disk.
            spilInstance.OnGameStateUpdated += OnGameStateUpdated;

            spilBehaviour.Initialize();
        }

        private void GetExtensions()
        {
            ads = GetComponent<Ads>();
            inventory = GetComponent<Inventory>();
            shop = GetComponent<Shop>();
            splashScreen = GetComponent<SplashScreen>();
            liveEvent = GetComponent<LiveEvent>();
            deepLinking = GetComponent<DeepLinking>();
        }

        private void InitializeExtensions()
        {
            // Facebook events are hooked only once that service is Ready, so login and friend
            // loading before then are not seen here.
            facebookService.WaitForInstance(fb =>
            {
                fb.OnLocalUserLoadedSuccessEvent += OnFacebookLogin;
                fb.OnFriendsLoadedSuccessEvent += OnFriendsLoaded;
            }, ServiceInstanceState.Ready);

            inventory.Initialize();

            shop.Initialize();

            liveEvent.Initialize();
            
            splashScreen.Initialize();

            Debug.Log("Using bundle ID: " + Application.identifier);


            spilInstance.OnOtherUsersGameStateDataLoaded -= OnOtherUsersGameStateLoaded;
            spilInstance.OnOtherUsersGameStateDataLoaded += OnOtherUsersGameStateLoaded;

            // Polls friends' game state every updateEveryXSeconds for the life of this object.
            Routine.Start(UpdateOtherUsersDataEnumerator(), this);
        }

        /// <summary>
        /// A callback that's invoked when the game data in the given scope has changed and does not reflect the previously stored version. 
        /// E.g. this callback would be fired if the local user data was changed from Berlin while the game was playing in Paris.
        /// </summary>
        /// <param name="access">The game data where it has been changed. Choices: Public | Private</param>
        private void OnGameStateUpdated(string access)
        {
            // Only a private-scope update marks the local player's data as loaded; public updates
            // are ignored.
            if (access.ToLower() != "private")
                return;

            myDataHasBeenLoaded = true;

            if (onMyDataLoadedEvent != null)
                onMyDataLoadedEvent.Invoke();
        }

        private IEnumerator UpdateOtherUsersDataEnumerator()
        {
            while (true)
            {
                RequestOtherUsersGameState();
                // The interval is read on each pass, so changing it in the tweak panel takes
                // effect after the current wait.
                yield return new WaitForSeconds(updateEveryXSeconds);
            }
        }

        private void OnFriendsLoaded(List<FacebookUser> facebookUsers)
        {
            // Removed before being added, so repeated friend loads keep a single handler.
            spilInstance.OnOtherUsersGameStateDataLoaded -= OnOtherUsersGameStateLoaded;
            spilInstance.OnOtherUsersGameStateDataLoaded += OnOtherUsersGameStateLoaded;
            
            RequestOtherUsersGameState();
        }

        void RequestOtherUsersGameState()
        {
            // Only one request is allowed in flight; the flag is cleared solely in
            // OnOtherUsersGameStateLoaded, so a response that never arrives blocks all later
            // requests.
            if (otherUserDataRequestInProgress)
                return;

            if (!facebookService.IsReady)
                return; //Facebook is still loading, let's wait until it's ready.

            List<FacebookUser> facebookCachedFriends = facebookService.Reference.CachedFriends;

            if (facebookCachedFriends.Count == 0)
                return;

            otherUserDataRequestInProgress = true;

            // Builds a JSON array of friend ids, e.g. ids 12 and 34 give ["12", "34"]. Ids are
            // inserted unescaped.
            StringBuilder stringBuilder = new StringBuilder("[");

            for (int i = 0; i < facebookCachedFriends.Count; i++)
            {
                stringBuilder.AppendFormat("\"{0}\"", facebookCachedFriends[i].Id);

                if (i < facebookCachedFriends.Count - 1)
                    stringBuilder.Append(", ");
            }

            stringBuilder.Append("]");

            spilInstance.GetOtherUsersGameState(FACEBOOK_PROVIDER_ID, stringBuilder.ToString());
        }

        private void OnOtherUsersGameStateLoaded(SpilGames.Unity.Base.SDK.OtherUsersGameStateData data)
        {
            otherUserDataRequestInProgress = false;

            // An unexpected provider is only logged; its data still replaces the cache.
            if (data.provider != FACEBOOK_PROVIDER_ID)
            {
                Debug.LogWarning("Unknown provider encountered: " + data.provider);
            }

            Dictionary<string, string> oldOtherPlayerData = otherPlayerData;
            // The whole cache is replaced, so users missing from the new response disappear
            // without being reported as updated.
            otherPlayerData = data.data;

            DispatchOnOtherUserDataUpdatedEvent(oldOtherPlayerData, otherPlayerData);
        }

        private void DispatchOnOtherUserDataUpdatedEvent(Dictionary<string, string> oldOtherPlayerData, Dictionary<string, string> newOtherPlayerData)
        {
            if (onOtherUserDataUpdatedEvent == null)
                return;

            List<string> updatedUserIds = new List<string>();

            // On the first load every user id counts as updated.
            if (oldOtherPlayerData == null)
            {
                updatedUserIds.Capacity = newOtherPlayerData.Count;

                foreach (string key in newOtherPlayerData.Keys)
                {
                    updatedUserIds.Add(key);
                }
            }
            else
            {
                // Only new or changed entries are reported; removed users are not. Example: old
                // {a:1,b:2}, new {a:1,b:3,c:4} reports b and c.
                foreach (var newPlayerData in newOtherPlayerData)
                {
                    string playerDataToCompareWith;

                    if (oldOtherPlayerData.TryGetValue(newPlayerData.Key, out playerDataToCompareWith))
                    {
                        //Player data already exists, so we need to check against the new one to see if something changed.
                        if (playerDataToCompareWith != newPlayerData.Value)
                        {
                            //Value has changed since last load!
                            updatedUserIds.Add(newPlayerData.Key);
                        }
                    }
                    else //Player data didn't exist yet, so this is new data we have just loaded.
                    {
                        updatedUserIds.Add(newPlayerData.Key);
                    }
                }
            }

            // Called even when the list is empty, so subscribers must handle an empty update.
            onOtherUserDataUpdatedEvent.Invoke(updatedUserIds);
        }

        private void OnFacebookLogin(FacebookUser facebookUser)
        {
            // Links the Spil user to the Facebook id, then refreshes the public state cache for
            // that user.
            spilInstance.SetUserId(FACEBOOK_PROVIDER_ID, facebookUser.Id);
            myPublicData = spilInstance.GetPublicGameState();
        }

        #endregion

        #region API

        /// <summary>
        /// This can be used to check whether other player's data has been loaded on this device.
        /// </summary>
        public bool HasLoadedOtherPlayerData
        {
            get
            {
                return otherPlayerData != null;
            }
        }

        /// <summary>
        /// The version of the game config retrieved from Spil's online game config. This integer value will only be set if the configuration has also be downloaded to the device (when storeOnDevice is enabled).
        /// </summary>
        public int GameConfigVersion
        {
            get
            {
                // Returns -1 when the value is missing, empty or not an integer, so -1 means no
                // usable version.
                string versionString = SpilGames.Unity.Spil.Instance.GetConfigValue("version");

                if (string.IsNullOrEmpty(versionString))
                    return -1;

                int versionInt;

                if (!int.TryParse(versionString, out versionInt))
                    return -1;

                return versionInt;
            }
        }

        /// <summary>
        /// Set's the public facing player data of the local player.
        /// This data can be retrieved by all friends of the player.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="updateCache">Shous this function also update the cache of the local player's data, updating the MyData(Private/Public)?-proeprties.</param>
        public void SetMyPublicPlayerData(string data, bool updateCache = true)
        {
            // The cache is left stale when updateCache is false, until it is cleared or set again.
            spilInstance.SetPublicGameState(data);

            if (updateCache)
                myPublicData = data;
        }

        /// <summary>
        /// Set's the private player data of the local player.
        /// This data can only be retrieved by the local player.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="updateCache">Shous this function also update the cache of the local player's data, updating the MyData(Private/Public)?-proeprties.</param>
        public void SetMyPrivatePlayerData(string data, bool updateCache = true)
        {
            spilInstance.SetPrivateGameState(data);

            if (updateCache)
                myPrivateData = data;
        }

        /// <summary>
        /// Returns the player data of another player from the cache.
        /// Be sure to check if Spil has loaded other player's data before calling this method, by using HasLoadedOtherPlayerData.
        /// </summary>
        /// <param name="playerId"></param>
        /// <returns></returns>
        public string GetOtherPlayerData(string playerId)
        {
            if (!HasLoadedOtherPlayerData)
            {
                Debug.LogWarning("Tried to get player data while data was not loaded yet.");
                return null;
            }

            string data;
            if (otherPlayerData.TryGetValue(playerId, out data))
            {
                // An empty stored state is returned as null, the same as an unknown player or
                // unloaded data, so callers cannot tell these cases apart.
                if (string.IsNullOrEmpty(data))
                {
                    //Game State is empty.
                    return null;
                }
                else
                {
                    return data;
                }
            }
            else
            {
                //Data for the given player ID not found.
                return null;
            }
        }
        #endregion
    }
}
