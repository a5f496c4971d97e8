/*
 * Wraps the shared Facebook service with checks for this game: Login first checks network
 * reachability and either starts the base login or shows a no-connection popup, and a failed login
 * shows an error popup. A login made by the user also raises the game-wide Facebook login event.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Social.Facebook;
using Pelsara.Framework.TweakPanel;
using Pelsara.Localizations;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Facebook
{
	[TweakableClass("Backend")]
	public class SaraFacebookService : FacebookService
	{
		private ServiceReference<PopupWindowService> popupWindowService;

		/// <summary>
		/// Assigned in the Unity inspector; it is only exposed through AppRequests and is not
		/// created here.
		/// </summary>
		[SerializeField]
		private FacebookAppRequests appRequests;

		public FacebookAppRequests AppRequests { get { return appRequests; } }

		[TweakAction]
		private void OpenFacebookPopup()
		{
			SingletonBehaviour<FacebookPopupWindow>.Instance.Show(null, null);
		}

		public override void Login()
		{
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				// Removing before adding keeps a single OnLoginFailed subscription, so repeated
				// Login calls do not show the error popup more than once per failure.
				OnLoginFailEvent -= OnLoginFailed;
				OnLoginFailEvent += OnLoginFailed;

				base.Login();
			}
			else
			{
				// The base login is skipped entirely when there is no network.
				OnNetworkNotReachable();
			}
		}

        protected override void DispatchOnLoginByUserSuccessEvent()
        {
            // The base dispatch runs first, so its own listeners hear about the login before the
            // game-wide event fires.
            base.DispatchOnLoginByUserSuccessEvent();
            Events.Social.Facebook.OnLoginByUser.Dispatch();
        }

        private void OnNetworkNotReachable()
		{
			// This popup and the one in OnLoginFailed share the same title, a single OK button
			// that closes the popup, and medium size; only the message key differs.
			popupWindowService.Reference.ShowPopup(LocalizationKeys.OptionsConnect.Localized,
				LocalizationKeys.PopUpInternetConnect.Localized,
				LocalizationKeys.OptionRestoreOK.Localized,
				string.Empty,
				popupWindowService.Reference.Close,
                null, 
                false,
				PopupWindowService.PopUpSize.medium);
		}

		private void OnLoginFailed(global::Facebook.Unity.IResult response)
		{
			popupWindowService.Reference.ShowPopup(LocalizationKeys.OptionsConnect.Localized,
				LocalizationKeys.PopUpFBError.Localized,
				LocalizationKeys.OptionRestoreOK.Localized,
				string.Empty,
				popupWindowService.Reference.Close,
                null, 
                false,
				PopupWindowService.PopUpSize.medium);
		}
	}
}
