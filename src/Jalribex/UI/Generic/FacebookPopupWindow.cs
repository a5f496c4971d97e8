/*
 * Show stores the outcome callbacks, sets the player's next popup date and opens the window.
 * Connect starts a Facebook login and waits for its success event; that success turns the popup
 * off, closes the window and runs the connected callback. Close turns the popup back on, closes
 * the window and runs the close callback. If a login never succeeds, the window stays open until
 * the player closes it.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Facebook;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Generic
{
    /// <summary>
    /// The popup that asks the player to connect with Facebook. Each showing puts the next one off by
    /// the general settings' ShowFacebookPopupTime hours; closing it keeps it coming back, connecting
    /// turns it off.
    /// </summary>
    public class FacebookPopupWindow : SingletonBehaviour<FacebookPopupWindow>
    {
        [SerializeField]
        private Window window;
        [SerializeField]
        private Button connectButton;
        [SerializeField]
        private Button closeButton;

        private ServiceReference<SaraFacebookService> facebookService;
        private ServiceReference<GameConfigService> gameConfigService;
        private Action connectedCallback;
        private Action closeCallback;

        protected override void Awake()
        {
            base.Awake();
            connectButton.onClick.AddListener(OnConnectClicked);
            closeButton.onClick.AddListener(OnCloseClicked);
        }

        /// <summary>
        /// The callbacks replace any from an earlier Show, and null leaves that outcome without
        /// one. The next date is set when the popup opens, not when it is answered, so it is put
        /// off even if the player never taps a button.
        /// </summary>
        public void Show(Action connectedCallback = null, Action closeCallback = null)
        {
            this.connectedCallback = connectedCallback;
            this.closeCallback = closeCallback;
            LocalPlayer.Instance.SetNextFacebookPopupDate(gameConfigService.Reference.GeneralSettings.ShowFacebookPopupTime);
            window.Open();
        }

        private void OnConnectClicked()
        {
            SaraFacebookService service = facebookService.Reference;
            // Removing before adding keeps a single subscription when connect is tapped several
            // times during one login, so each success runs OnLoginSuccess only once.
            service.OnLoginSuccessEvent -= OnLoginSuccess;
            service.OnLoginSuccessEvent += OnLoginSuccess;
            service.Login();
        }

        private void OnLoginSuccess()
        {
            // Unsubscribing first means a later login success from anywhere else neither closes
            // this window again nor reruns the callback.
            facebookService.Reference.OnLoginSuccessEvent -= OnLoginSuccess;
            LocalPlayer.Instance.SetFacebookPopupEnabled(false);
            window.Close();
            if (connectedCallback != null)
            {
                connectedCallback();
            }
        }

        private void OnCloseClicked()
        {
            LocalPlayer.Instance.SetFacebookPopupEnabled(true);
            window.Close();
            if (closeCallback != null)
            {
                closeCallback();
            }
        }
    }
}
