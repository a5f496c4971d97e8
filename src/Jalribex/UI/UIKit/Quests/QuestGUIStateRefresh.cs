/*
 * State view for a quest in the refresh slot. It shows the guest's details and a countdown of the
 * quest's refresh timer. A click offers to skip the wait, through a reward video when one is
 * available and otherwise through a one-item purchase popup. A successful skip zeroes the timer
 * and reloads the quests window. Timer handlers are attached in Activate and removed in Deactivate
 * and before re-initialization.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Quests;
using Pelsara.Jalribex.UI.RewardAd;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Pelsara.Localizations;
using Pelsara.Jalribex.UI.Shop;

namespace Pelsara.Jalribex.UI.UIKit.Quests
{
	public class QuestGUIStateRefresh : QuestGUIState, IPointerClickHandler
	{
		protected override Quest.Slot State
		{
			get
			{
				return Quest.Slot.Refresh;
			}
		}

		[SerializeField]
		private Text timerUI;

		private QuestsTabletWindow questsTableWindow;

		private ActionItem skipTimeItem;

		[SerializeField]
		private AvatarGUI avatarGUI;

		[SerializeField]
		private Image guestProgressBar;

		[SerializeField]
		private Text guestNameText;

		[SerializeField]
		private Text guestLevelText;

		[SerializeField]
		private RawImage backgroundImage;

		private ServiceReference<PopupWindowService> popupService = new ServiceReference<PopupWindowService>();

		private ServiceReference<RewardAdGUIService> rewardAdService = new ServiceReference<RewardAdGUIService>();

		/// <summary>
		/// Set when a skip succeeds and cleared after the reload. While it is set, OnTimerCompleted
		/// skips its own update and reload, so the window is not reloaded twice.
		/// </summary>
		private bool reloadWindow = false;

		public override void Initialize(Quest targetItem)
		{
			// Detaches from the previous quest's timer before switching quests. A quest without a
			// timer has nothing to detach.
			if (quest != null && quest.RefreshTimer != null)
			{
				quest.RefreshTimer.OnChangeValueEvent -= OnTimerUpdate;
				quest.RefreshTimer.OnCompletedEvent -= OnTimerCompleted;
			}

			base.Initialize(targetItem);

			// The single-item package of this item supplies the price shown in the purchase popup.
			skipTimeItem = Item<ActionType, ActionItem>.GetItem(ActionType.RefreshQuests);

			if (quest.RefreshTimer != null)
			{
				// Sets the initial text. Later updates come from OnTimerUpdate once Activate has
				// subscribed.
				timerUI.text = quest.RefreshTimer.RemainingTimeAsSeconds.TimeToStringMSS();
			}
			
			questsTableWindow = WindowID.Main.Quests.GetWindow().Open() as QuestsTabletWindow;

			avatarGUI.Display(quest.GuestRelated.AvatarData, true);
			backgroundImage.color = quest.GuestRelated.AvatarData.Parts[2].ColorSetting.PrimaryA;
			guestNameText.text = quest.GuestRelated.Name;
			guestLevelText.text = string.Format("lvl. {0}", quest.GuestRelated.Level);
			guestProgressBar.fillAmount = (float)quest.GuestRelated.Experience / (float)quest.GuestRelated.RequiredExperience;

			avatarGUI.Load();
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			// Ad availability is checked on every click, so the choice between video and purchase
			// follows the current state.
			var isVideoAvailable = rewardAdService.Reference.GetIsRewardVideoAvailable(AdReason.RefreshQuests);
			
			if (isVideoAvailable)
			{
				popupService.Reference.ShowPopup(LocalizationKeys.ButtonRefresh.Localized, LocalizationKeys.TabletQuestsWatchVideoPopUp.Localized, LocalizationKeys.ButtonWatch.Localized, LocalizationKeys.LoadingText.Localized, OnPopupConfirmed, null, false, PopupWindowService.PopUpSize.medium);
			}
			else
			{
				// The message inserts the package's currency price. OnPurchaseCallback and
				// ReloadWindow are both handed to the popup.
				SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(skipTimeItem.SingleItemPackage, 1, LocalizationKeys.PopUpConfirmationTitle.Localized, string.Format(LocalizationKeys.PopUpSkipTime.Localized, skipTimeItem.SingleItemPackage.Price.CurrencyAmount), TrackLocation.QuestScreen, OnPurchaseCallback, null, ReloadWindow));
			}
		}

		private void OnPopupConfirmed()
		{
			rewardAdService.Reference.ShowRewardAdDialog(AdReason.RefreshQuests, LocalizationKeys.ButtonRefresh.Localized, LocalizationKeys.TabletQuestsWatchVideoPopUp.Localized, LocalizationKeys.ButtonWatch.Localized, OnWatchVideoSuccessCallback);
		}

		/// <summary>
		/// A failed video changes nothing.
		/// </summary>
		private void OnWatchVideoSuccessCallback(bool success)
		{
			if (success)
			{
				// Takes the same path as a purchase: set the flag and zero the timer, then reload.
				OnPurchaseCallback();
				ReloadWindow();
			}
		}

		protected override void Activate()
		{
			base.Activate();

			if (quest.RefreshTimer != null)
			{
				// Removing before adding means repeated Activate calls leave exactly one
				// subscription of each handler.
				quest.RefreshTimer.OnChangeValueEvent -= OnTimerUpdate;
				quest.RefreshTimer.OnCompletedEvent -= OnTimerCompleted;
				quest.RefreshTimer.OnChangeValueEvent += OnTimerUpdate;
				quest.RefreshTimer.OnCompletedEvent += OnTimerCompleted;
			}
		}

		protected override void Deactivate()
		{
			base.Deactivate();

			// An open purchase popup is closed through its back handler when this view is
			// deactivated.
			if (SingletonBehaviour<BuyPopupWindow>.Instance.gameObject.activeSelf)
			{
				SingletonBehaviour<BuyPopupWindow>.Instance.OnWindowBackPressed();
			}

			if (quest.RefreshTimer != null)
			{
				quest.RefreshTimer.OnChangeValueEvent -= OnTimerUpdate;
				quest.RefreshTimer.OnCompletedEvent -= OnTimerCompleted;
			}
		}

		private void OnPurchaseCallback()
		{
			reloadWindow = true;
			// The flag is set before the timer is zeroed. If zeroing raises the completion event,
			// OnTimerCompleted sees the flag and does nothing.
			quest.RefreshTimer.SetRemainingTime(0);
		}

		private void ReloadWindow()
		{
			if (reloadWindow)
			{
				// Reloads once per successful skip, then clears the flag so that later natural
				// completions are handled again.
				questsTableWindow.ReloadWindow();
				reloadWindow = false;
			}
		}

		private void OnTimerUpdate(PersistentTimer timer)
		{
			timerUI.text = timer.RemainingTimeAsSeconds.TimeToStringMSS();
		}

		private void OnTimerCompleted(PersistentTimer timer)
		{
			if (!reloadWindow)
			{
				// On natural expiry, the window updates this quest and then reloads.
				questsTableWindow.UpdateQuest(quest);
				questsTableWindow.ReloadWindow();
			}
		}
	}
}
