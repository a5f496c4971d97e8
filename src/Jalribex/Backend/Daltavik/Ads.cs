/*
 * Tracks whether the Spil SDK has a reward video or a MoreApps ad ready, shows one ad at a time on
 * request and reports the outcome through a single stored callback. SDK events set the
 * availability flags. A flag is cleared when an ad of that type is consumed or reported missing,
 * and a new request follows. Each show carries an AdReason, and a completed view starts a cooldown
 * for that reason in the persisted AdsCooldown object. The public availability checks combine the
 * SDK flag with that cooldown and first call Initialize, which attaches the event hooks lazily.
 */
namespace Pelsara.Jalribex.Backend.Daltavik
{
    using Pelsara.Framework.Routines;
    using Pelsara.Framework.TweakPanel;
    using Pelsara.Framework.UserData;
    using Pelsara.Jalribex.General;
    using Pelsara.Jalribex.PlayerData;
    using Pelsara.Jalribex.Sheets;
    using Pelsara.Jalribex.Timers;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using SpilGames.Unity;
    using SpilGames.Unity.Base;

    [TweakableClass("Backend")]
    public class Ads : MonoBehaviour
    {
        [SerializeField] 
        private AdsCooldownSheet adsCooldownSheet;
        /// <summary>
        /// Cooldown state is persisted under the "AdsCooldown" key and starts as an empty
        /// AdsCooldown, so every reason may show until a cooldown is recorded.
        /// </summary>
        private UserDataObject<AdsCooldown> adsCooldown = new UserDataObject<AdsCooldown> ("AdsCooldown", new AdsCooldown());

        private bool isInitialized;
        /// <summary>
        /// Holds the callback of the ad now playing. A non-null value blocks any other show until
        /// OnAdFinished clears it.
        /// </summary>
        private AdShowCallback showCallback;
        /// <summary>
        /// Holds the reason passed to the last show call, which OnAdFinished uses to pick the
        /// cooldown to start.
        /// </summary>
        private AdReason currentAdReason;


        /// <summary>
        /// Only OnAdAvailable sets this true. It is cleared when a video is shown, finishes or is
        /// reported unavailable.
        /// </summary>
        [TweakableField]
        private bool isRewardVideoAvailable;

        [TweakableField]
        private IList<string> Cooldowns
        {
            // Debug listing with one entry per AdReason, giving the remaining cooldown through
            // TimeToStringHHMMSS. A reason with no running timer shows zero.
            get
            {
                var values = new List<string>();
                foreach (AdReason adReason in Enum.GetValues(typeof(AdReason)))
                {
                    values.Add(adReason + ": " + adsCooldown.Value.GetCurrentCooldown(adReason).TimeToStringHHMMSS());
                }
                return values;
            }
        }

        [TweakableField]
        private bool isMoreAppsAvailable;

        [TweakAction]
        private void ClearCooldowns()
        {
            // Drops every cooldown timer and persists the empty state, so all reasons can show ads
            // again at once.
            adsCooldown.Value.Clear();
            adsCooldown.Save();
        }

        /// <summary>
        /// Returns null when no cooldown was ever started for the reason or the timers were
        /// cleared.
        /// </summary>
        public PersistentTimer GetCooldownTimer(AdReason reason)
        {
            return adsCooldown.Value.GetTimer(reason);
        }

        /// <summary>
        /// True only when the SDK has reported a MoreApps ad ready and the reason is out of
        /// cooldown.
        /// </summary>
        public bool GetIsMoreAppsAvailable(AdReason reason)
        {
            Initialize();
            if(!isMoreAppsAvailable)
            {
                return false;
            }
            return adsCooldown.Value.CanShowAd(reason);
        }

        public bool GetIsRewardVideoAvailable(AdReason reason)
        {
            Initialize();
            if(!isRewardVideoAvailable)
            {
                return false;
            }
            return adsCooldown.Value.CanShowAd(reason);
        }

        /// <summary>
        /// Attaches the SDK events once and asks for both ad types. If no Spil instance exists yet,
        /// it returns without setting isInitialized, so the next availability check or show call
        /// tries again.
        /// </summary>
        private void Initialize()
        {
            if(isInitialized)
            {
                return;
            }
            if(Spil.Instance == null)
            {
                return;
            }
            // The handlers are attached before the requests below are sent, so the replies to
            // those requests reach this component.
            Spil.Instance.OnAdAvailable += OnAdAvailable;
            Spil.Instance.OnAdFinished += OnAdFinished;
            Spil.Instance.OnAdNotAvailable += OnAdNotAvailable;
            Spil.Instance.OnAdStarted += OnAdStarted;
            isInitialized = true; 
            Spil.Instance.RequestRewardVideo();
            Spil.Instance.RequestMoreApps  ();
        }

        /// <summary>
        /// Sound stays muted while an ad plays and is unmuted in OnAdFinished.
        /// </summary>
        private void OnAdStarted()
        {
            AudioController.MuteSound(true);
        }

        private void Start()
        {
            Initialize();
        }
        
        /// <summary>
        /// If no callback is stored, the method returns right after unmuting, with no new ad
        /// request and no cooldown update.
        /// </summary>
        private void OnAdFinished(SpilAdFinishedResponse response)
        {
            AudioController.MuteSound(false);

            // The callback is copied to a local and showCallback is cleared before the call, so
            // the callback can start another ad without hitting the "already showing" check.
            var callback = showCallback;
            if (callback == null)
            {
                Debug.LogWarning("No callback registered when receiving OnAdFinished");
                return;
            }
            switch (response.GetTypeAsEnum())
            {
                case SpilGames.Unity.Base.SDK.enumAdType.RewardVideo:
                    isRewardVideoAvailable = false;
                    Spil.Instance.RequestRewardVideo();

                    showCallback = null;
                    
                    // Only a finish with reason "close" counts as success. The cooldown for the
                    // stored reason then starts with the sheet's duration and is saved before the
                    // callback gets true. Any other reason reports false and starts no cooldown.
                    if(response.reason == "close")
                    {
                        adsCooldown.Value.UpdateCooldown(currentAdReason, adsCooldownSheet.GetAdCooldownDuration(currentAdReason));
                        adsCooldown.Save();
                        callback(true);
                    }
                    else {
                        callback(false); 
                    }

                    break;
                case SpilGames.Unity.Base.SDK.enumAdType.MoreApps:
                    isMoreAppsAvailable = false;
                    Spil.Instance.RequestMoreApps();

                    showCallback = null;

                    if(response.reason == "close")
                    {
                        adsCooldown.Value.UpdateCooldown(currentAdReason, adsCooldownSheet.GetAdCooldownDuration(currentAdReason));
                        adsCooldown.Save();
                        callback(true);
                    }
                    else {
                        callback(false); 
                    }

                    break;
                // Interstitials are only logged, and showCallback is left as it is.
                case SpilGames.Unity.Base.SDK.enumAdType.Interstitial:
                    Debug.Log("Interstitial finished");
                    break;
                default:
                    Debug.LogWarning("Unknown ad response type: " + response.type);
                    break;
            }
        }

        /// <summary>
        /// The flag for the reported type is cleared and that type is requested again after 30
        /// seconds through Routine.WaitForSeconds.
        /// </summary>
        private void OnAdNotAvailable(SpilGames.Unity.Base.SDK.enumAdType adType)
        {
            switch (adType)
            {
                case SpilGames.Unity.Base.SDK.enumAdType.RewardVideo:
                    isRewardVideoAvailable = false;
                    Routine.WaitForSeconds(30, true, () =>
                    {
                        Spil.Instance.RequestRewardVideo();
                    });
                    break;
                case SpilGames.Unity.Base.SDK.enumAdType.MoreApps:
                    isMoreAppsAvailable = false;
                    Routine.WaitForSeconds(30, true, () =>
                    {
                        Spil.Instance.RequestMoreApps();
                    });
                    break;
                case SpilGames.Unity.Base.SDK.enumAdType.Interstitial:
                    Debug.Log("Interstitial not available");
                    break;
                default:
                    Debug.LogWarning("Unknown ad response type: " + adType);
                    break;
            }
        }
        
        private void OnAdAvailable(SpilGames.Unity.Base.SDK.enumAdType adType)
        {
            switch (adType)
            {
                case SpilGames.Unity.Base.SDK.enumAdType.RewardVideo:
                    isRewardVideoAvailable = true;
                    break;
                case SpilGames.Unity.Base.SDK.enumAdType.MoreApps:
                    isMoreAppsAvailable = true;
                    break;
                case SpilGames.Unity.Base.SDK.enumAdType.Interstitial:
                    Debug.Log("Interstitial available");
                    break;
                default:
                    Debug.LogError("Unknown ad response type: " + adType);
                    break;
            }
        }

        public delegate void AdRequestCallback(bool success);
        public delegate void AdShowCallback(bool success);

        /// <summary>
        /// Refuses with callback(false) when the video is unavailable, the reason is in cooldown or
        /// another ad is playing. Otherwise it stores the callback and reason and clears the flag
        /// before PlayVideo, so a repeated call fails until the SDK reports a new video.
        /// </summary>
        public void ShowRewardVideoAd (AdReason reason, AdShowCallback callback )
        {
            LocalPlayer.Instance.SaveAsync(false);

            if (!GetIsRewardVideoAvailable(reason))
            {
                Debug.LogError("Ad not available");
                callback(false);
                return;
            }


            if (showCallback != null)
            {
                Debug.LogError("Already showing an ad");
                callback(false);
                return;
            }

            showCallback = callback;
            isRewardVideoAvailable = false;
            currentAdReason = reason;
            Spil.Instance.PlayVideo();
        }

        /// <summary>
        /// Follows the same checks and order as ShowRewardVideoAd, for the MoreApps type.
        /// </summary>
        public void ShowMoreAppsAd(AdReason reason, AdShowCallback callback)
        {
            LocalPlayer.Instance.SaveAsync(false);

            if (!GetIsMoreAppsAvailable(reason))
            {
                Debug.LogError("MoreApps not available");
                callback(false);
                return;
            }


            if (showCallback != null)
            {
                Debug.LogError("Already showing an MoreApps");
                callback(false);
                return;
            }

            showCallback = callback;
            isMoreAppsAvailable = false;
            currentAdReason = reason;
            Spil.Instance.PlayMoreApps();
        }
    }
}
