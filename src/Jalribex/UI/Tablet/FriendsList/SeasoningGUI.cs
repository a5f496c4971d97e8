using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.FriendsList
{
	/// <summary>
	/// GUI for sending seasonings.
	/// </summary>
	public class SeasoningGUI : MonoBehaviour, IOnWindowInitialized, IOnWindowShow
	{
		#region Fields
		/// <summary>
		/// GameObject for the available state
		/// </summary>
		[SerializeField]
		private GameObject availableGameObject;

		/// <summary>
		/// GameObject for the cooldown state
		/// </summary>
		[SerializeField]
		private GameObject cooldownGameObject;

		/// <summary>
		/// Send gameobject
		/// </summary>
		[SerializeField]
		private Button sendButton;

		/// <summary>
		/// Text for the cooldown
		/// </summary>
		[SerializeField]
		private Text cooldownText;

		/// <summary>
		/// Image for the cooldown
		/// </summary>
		[SerializeField]
		private Image cooldownImage;

		/// <summary>
		/// The pop up window service for use when using Seasoning.
		/// </summary>
		private ServiceReference<PopupWindowService> popupWindowService;

		/// <summary>
		/// Referenced a persistent cooldown timer
		/// </summary>
		private PersistentTimer coolDownTimer;

		/// <summary>
		/// Target player
		/// </summary>
		private Player player;

		#endregion

		#region Methods
		private void Awake()
		{
			// Listener is tied to this component's lifetime and removed in OnDestroy.
			sendButton.onClick.AddListener(OnClickSend);
		}

		private void OnDestroy()
		{
			sendButton.onClick.RemoveListener(OnClickSend);
		}

		public void OnWindowInitialized(Window window)
		{
			// Both states hidden until Update has a player and can decide which one applies.
			availableGameObject.SetActive(false);
			cooldownGameObject.SetActive(false);
		}

		/// <summary>
		/// Called after pressing the button
		/// </summary>
		private void OnClickSend()
		{
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				// The button is made interactable again only once the send completes, then the new
				// cooldown timer is fetched.
				sendButton.interactable = false;
				LocalPlayer.Instance.Seasonings.SendSeasoningToPlayer(player.ID, () =>
				{
					sendButton.interactable = true;
					UpdateSeasoningTimer(); // Update seasoning timer
				});
			}
			else
			{
				popupWindowService.Reference.ShowPopup(
				LocalizationKeys.OptionsConnect.Localized,
				LocalizationKeys.PopUpInternetConnect.Localized,
				LocalizationKeys.OptionRestoreOK.Localized,
				string.Empty,
				popupWindowService.Reference.Close);
			}
		}

		/// <summary>
		/// Initialize the object with its current properties
		/// </summary>
		public void Initialize(FriendGUI targetFriendGUI)
		{
			player = targetFriendGUI.Player;
			UpdateSeasoningTimer();
		}

		/// <summary>
		/// Refreshes our reference to the seasoning timer
		/// </summary>
		private void UpdateSeasoningTimer()
		{
			// Re-fetched after each send because the send can create a timer that was not there
			// before.
			coolDownTimer = LocalPlayer.Instance.Seasonings.GetPlayerSeasoningTimer(player);
		}

		/// <summary>
		/// Updates the available and cooldown display
		/// </summary>
		private void Update()
		{
			// Nothing is shown until Initialize has set a player.
			if (player == null)
				return;

			// Check the state
			bool available = coolDownTimer == null || coolDownTimer.IsFinished;
			availableGameObject.SetActive(available);
			cooldownGameObject.SetActive(!available);

			if (!available)
			{
				cooldownText.text = coolDownTimer.RemainingTimeAsSeconds.TimeToStringHHMMSS();
				// NormalizedTime drives the radial fill of the cooldown image.
				cooldownImage.fillAmount = coolDownTimer.NormalizedTime;
			}
		}

		public void OnWindowShow()
		{
		}
		#endregion
	}

}
