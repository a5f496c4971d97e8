/*
 * Button that runs an action either by paying a price or by watching a reward video, depending on
 * whether a video is available for its AdReason. Initialize stores the title, price and both
 * callbacks, but first waits until the reward-ad service is ready. UpdateState then picks the Ad
 * or Currency state and makes only that state's canvas group visible. A click opens a confirmation
 * popup, and confirming dispatches the callback for the current state. Window show refreshes both
 * state and labels; focus refreshes state only.
 */
namespace Pelsara.Jalribex.UI.Tablet
{
    using Pelsara.Jalribex.Backend.Daltavik;
    using Pelsara.Jalribex.UI.Generic;
    using System;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Framework.Core.ServiceLocator;
    using Pelsara.Jalribex.UI.RewardAd;
    using UnityEngine;
    using UnityEngine.UI;
    using Pelsara.Framework.Attributes;
    using Pelsara.Localizations;

    [RequireComponent(typeof(Button))]
    public class CurrencyOrAdButtonGUI : MonoBehaviour, IOnWindowShow, IOnWindowFocus
    {
        /// <summary>
        /// Values index stateCanvasGroups through EnumAsIndex, so the array order must match this
        /// enum. UpdateState never picks None.
        /// </summary>
        enum State
        {
            None,
            Currency,
            Ad,
        }

        [SerializeField]
        private Text[] labelTexts;
        [SerializeField]
        private Text priceText;
        [SerializeField]
        private Button button;
        [SerializeField]
        private Image priceImage;
        [SerializeField]
        [EnumAsIndex(typeof(State))]
        private CanvasGroup[] stateCanvasGroups;
        [SerializeField]
        [EnumAsIndex(typeof(CurrencyType))]
        private Sprite[] currencySprites;
        
        private State state;
        private ServiceReference<RewardAdGUIService> rewardAdService;
        private ServiceReference<PopupWindowService> popupService;
        private ServiceReference<SpilService> spilService;
        private Action adCallback;
        private Action payCallback;
        /// <summary>
        /// False until Initialize has run. Until then UpdateState returns without touching the
        /// groups.
        /// </summary>
        private bool initialized;
        private Price price;
        private LocalizationKey titleKey;
        
        public AdReason AdReason
        {
            get; set;
        }
        
        private void Awake()
        {
            // Added in Awake and removed in OnDestroy, so each instance registers OnClick exactly
            // once.
            this.button.onClick.AddListener(OnClick);
        }
        
        private void OnDestroy()
        {
            this.button.onClick.RemoveListener(OnClick);
        }
        
        private void OnClick()
        {
            this.popupService.Reference.ShowPopup(LocalizationKeys.ButtonRefresh.Localized, LocalizationKeys.PopupRefreshText.Localized, LocalizationKeys.GamePopupConfirmation.Localized, LocalizationKeys.LoadingText.Localized, OnPopupConfirmed);
        }
        
        private void OnPopupConfirmed()
        {
            // In State.None (before initialization), confirming does nothing.
            switch(this.state)
            {
                case State.Currency:
                    this.payCallback.Dispatch();
                    break;
                case State.Ad:
                    this.adCallback.Dispatch();
                    break;
            }
        }
        
        public void Initialize(LocalizationKey actionTitle, Price targetPrice, Action targetAdCallback, Action targetPayCallback)
        {
            if (!this.rewardAdService.IsReady)
            {
                // Calls itself again with the same arguments once the service instance exists;
                // nothing is stored before that.
                this.rewardAdService.WaitForInstance(instance => this.Initialize (actionTitle, targetPrice, targetAdCallback, targetPayCallback));
                return;
            }
            
            this.adCallback = targetAdCallback;
            this.payCallback = targetPayCallback;
            this.price = targetPrice;
            this.titleKey = actionTitle;
            // Labels are filled before initialized is set, and the state is chosen right after.
            UpdateContent();
            this.initialized = true;
            UpdateState();
        }
        
        private void UpdateState()
        {
            if (!this.initialized)
            {
                return;
            }
            // Reads AdReason at the moment of the call, so it must already be set
            // (CurrencyOrAdButtonGUISubPrefab sets it when it spawns the button).
            this.state = this.rewardAdService.Reference.GetIsRewardVideoAvailable(AdReason) ? State.Ad : State.Currency;
            
            foreach (var canvasGroup in this.stateCanvasGroups)
            {
                // Empty slots in the array are skipped.
                if (canvasGroup == null)
                {
                    continue;
                }
                canvasGroup.gameObject.SetActive(false);
            }
            
            // Casts the chosen state to its index and enables only that group; e.g. Ad is 2, so
            // the third group is enabled.
            this.stateCanvasGroups [(int)this.state].gameObject.SetActive (true);
        }

        private void UpdateContent()
        {
            var localizedTitle = titleKey.Localized;
            foreach (var label in this.labelTexts)
            {
                label.text = localizedTitle;
            }

            this.priceText.text = price.CurrencyAmount.ToString();
            // currencySprites is indexed by CurrencyType, so its order must follow that enum.
            this.priceImage.sprite = this.currencySprites [(int)price.CurrencyType];
        }

        public void OnWindowShow()
        {
            UpdateState();
            UpdateContent();
        }
        
        public void OnWindowFocus()
        {
            UpdateState();
        }
    }
}
