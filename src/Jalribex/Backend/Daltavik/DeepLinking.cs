/*
 * Handles reward tokens sent by the Spil SDK. When a token arrives, its rewards are parsed into a
 * gift RewardBox and the token is kept. Once loading finishes and the tutorial has been played, a
 * popup offers the claim. Claiming sends the token back to the SDK: its success event opens the
 * reward window with the stored box, and its failure event shows an error popup. Initialize must
 * be called to start this. It attaches the SDK events at once and the load-finished event only
 * after dependencies are ready.
 */
namespace Pelsara.Jalribex.Backend.Daltavik
{
    using System;
    using System.Collections.Generic;
    using Pelsara.Framework.Core.ServiceLocator;
    using Pelsara.Framework.TweakPanel;
    using Pelsara.Localizations;
    using Pelsara.Jalribex.General;
    using Pelsara.Jalribex.StateMachine.Game;
    using Pelsara.Jalribex.StateMachine;
    using Pelsara.Jalribex.UI.Generic;
    using Pelsara.Framework.Routines;
    using SpilGames.Unity;
    using SpilGames.Unity.Base;
    using SpilGames.Unity.Base.Implementations;
    using SpilGames.Unity.Base.SDK;
    using SpilGames.Unity.Json;
    using UnityEngine;
    using Pelsara.Jalribex.Sheets;
    using Pelsara.Jalribex.Rewards;
    using Pelsara.Jalribex.UI.Tablet.Rewards;
    using Pelsara.Jalribex.Tutorial;

    [TweakableClass("Backend")]
    [DependsOn(typeof(GameStateMachine))]
    public class DeepLinking : MonoBehaviour
    {
        //
        // Fields
        //
        ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();
        ServiceReference<PopupWindowService> popupWindowService = new ServiceReference<PopupWindowService>();

        private const string DEEP_LINK_REASON = "Deeplink From Client";

        private bool isInitialized = false;
        /// <summary>
        /// The token and type come from the last OnRewardTokenReceived, and ClaimReward sends them
        /// back unchanged. A null or empty token means no popup is offered.
        /// </summary>
        private string rewardToken = null;
        private string rewardType = null;
        /// <summary>
        /// The box opened after a successful claim. It is only replaced when a received token
        /// yields at least one reward, so it can still hold an earlier box.
        /// </summary>
        private RewardBox rewardBox;

        /// <summary>
        /// Runs once, and any later call returns at once.
        /// </summary>
        public void Initialize()
        {
            if (this.isInitialized)
            {
                return;
            }
            this.RegisterEvents();
            this.isInitialized = true;

            this.WaitForDependencies(OnDependenciesLoaded);
        }

        void OnDestroy()
        {
            this.UnRegisterEvents();
        }

        void OnGameLoaded()
        {
            // Show the popup only when there is a reward token retrieved and the player has finished the tutorial
            if (!String.IsNullOrEmpty(rewardToken))
            {
                // Both paths show the popup one second later. If the tutorial is not yet played,
                // the delay starts from the tutorial completion event.
                if (TutorialSystem.Instance.HasPlayedTutorial())
                    Routine.WaitForSeconds(1.0f, ShowClaimOption);
                else
                    Events.Tutorials.OnComplete += () =>
                    {
                        Routine.WaitForSeconds(1.0f, ShowClaimOption);
                    };
            }
            
        }

        private void OnDependenciesLoaded()
        {
            // Subscribed only after dependencies load, so OnGameLoaded runs at the end of a later
            // FinishLoadingTransition.
            Transition<FinishLoadingTransition>.OnEndTransitionEvent += OnGameLoaded;
        }

        private void RegisterEvents()
        {
            if (Spil.Instance == null)
            {
                return;
            }
            Spil.Instance.OnRewardTokenReceived += this.OnRewardTokenReceived;
            Spil.Instance.OnRewardTokenClaimed += this.OnRewardTokenClaimed;
            Spil.Instance.OnRewardTokenClaimFailed += this.OnRewardTokenClaimFailed;
        }

        private void UnRegisterEvents()
        {
            if (Spil.Instance == null)
            {
                return;
            }
            Transition<FinishLoadingTransition>.OnEndTransitionEvent -= OnGameLoaded;
            Spil.Instance.OnRewardTokenReceived -= this.OnRewardTokenReceived;
            Spil.Instance.OnRewardTokenClaimed -= this.OnRewardTokenClaimed;
            Spil.Instance.OnRewardTokenClaimFailed -= this.OnRewardTokenClaimFailed;
        }

        private void ShowClaimOption()
        {
            // ClaimReward is passed as the popup's action, and the token stays stored after the
            // popup closes.
            this.popupWindowService.Reference.ShowPopup
                (LocalizationKeys.TabletWindowReward.Localized,
                LocalizationKeys.RewardClaimDescription.Localized,
                LocalizationKeys.ButtonClaim.Localized,
                LocalizationKeys.LoadingText.Localized,
                this.ClaimReward, null, false, PopupWindowService.PopUpSize.medium);
        }


        private void ClaimReward()
        {
            Spil.Instance.ClaimToken(this.rewardToken, this.rewardType);
        }

        [TweakAction]
        void ShowClaimedRewards()
        {
            if (rewardBox != null)
            {
                RewardTabletWindow.OpenRewards(true, rewardBox);
            }
        }


        /// <summary>
        /// Keeps only rewards that parse to a non-null Reward not marked Obtained. ParseReward
        /// marks currency rewards Obtained, so they never enter the box. The token and type are
        /// stored even when no reward remains.
        /// </summary>
        private void OnRewardTokenReceived(string token, List<RewardObject> reward, string rewardType)
        {
            Debug.Log("DeepLinking::OnRewardTokenReceived() Received reward with token: " + token + "-- Rewards: " + JsonHelper.getJSONFromObject<List<RewardObject>>(reward) + "-- For Type: " + rewardType);
            List<Reward> rewards = new List<Reward>();
            for (int i = 0; i < reward.Count; ++i)
            {
                var currentReward = this.ParseReward(reward[i]);
                if (currentReward != null && !currentReward.Obtained )
                {
                    rewards.Add(currentReward);
                }
            }
            if (rewards.Count > 0)
            {
                rewardBox = RewardBox.GenerateWithRewards(RewardBoxUsage.Gift, RewardBoxSize.Large, rewards.ToArray());
            }
            this.rewardToken = token;
            this.rewardType = rewardType;
        }

        private void OnRewardTokenClaimed(List<RewardObject> reward, string rewardType)
        {
            Debug.Log("DeepLinking::OnRewardTokenClaimed() Claimed reward for: " + rewardType + "-- And reward: " + JsonHelper.getJSONFromObject<List<RewardObject>>(reward));
            // Opens the box built when the token arrived, not the list in this event. Nothing
            // opens if no box was built.
            ShowClaimedRewards();
        }

        private void OnRewardTokenClaimFailed(string rewardType, SpilErrorMessage error)
        {
            Debug.Log("DeepLinking::OnRewardTokenClaimFailed() Error claiming reward for: " + rewardType + "-- With message: " + error.message);
            popupWindowService.Reference.ShowPopup(
                LocalizationKeys.TabletWindowReward.Localized, 
                LocalizationKeys.RewardClaimFailedDescription.Localized,
                LocalizationKeys.OptionRestoreOK.Localized, null, null, null,false,PopupWindowService.PopUpSize.medium);
        }

        /// <summary>
        /// Returns null for "ITEM" and unknown types, and the caller skips nulls. CURRENCY ids go
        /// through CurrencyTypes.GetType, which throws for an unknown id. EXTERNAL builds the text
        /// for RewardFabric, for example amount 5 and externalId "x" give "5 x".
        /// </summary>
        private Reward ParseReward(RewardObject rewardObject)
        {
            Reward reward = null;
            switch (rewardObject.type)
            {
                case "CURRENCY":
                    var currencyType = CurrencyTypes.GetType(rewardObject.id);
                    switch (currencyType)
                    {
                        case CurrencyType.Soft:
                            reward = new SoftCurrencyReward(rewardObject.amount);
                            reward.Obtained = true;
                            break;
                        case CurrencyType.Hard:
                            reward = new HardCurrencyReward(rewardObject.amount);
                            reward.Obtained = true;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    break;
                case "ITEM":
                    Debug.LogWarning("Item type not implemented use EXTERNAL");
                    break;
                case "EXTERNAL":
                    var rewardString = String.Format("{0} {1}",rewardObject.amount,rewardObject.externalId);
                    reward = RewardFabric.GetReward(rewardString);
                    break;
            }
            return reward;
        }
    }
}
