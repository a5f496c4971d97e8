/*
 * Plays the reward box opening sequence on the tablet. A static OpenRewards call fetches this
 * window, stores the boxes, an optional reason and the back flag, and opens it. On show, the
 * camera is overridden with the opening controller's camera and a routine opens the first stored
 * box. When that routine ends, the window either goes back or opens Home or Navigation. Hiding the
 * window removes the camera override, and a separate enumerator opens the player's dinner party
 * box with its own camera.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.UI.Windows;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Tablet.Rewards
{
	public class RewardTabletWindow : TabletContentWindow, IOnWindowInitialized, IOnWindowShow, IOnWindowHide
	{
		/// <summary>
		/// Resolved once from the Reward location when the window is initialized; every show and
		/// enumerator below depends on it.
		/// </summary>
		private RewardBoxOpeningController rewardBoxOpeningController;
		private Routine rewardBoxRoutine;
		private ICameraPosition lastCameraPosition;
		/// <summary>
		/// Boxes still to open, copied from the array given to Open; each show removes and opens
		/// only the element at index 0.
		/// </summary>
		private List<RewardBox> rewards;
		private bool backToPreviousWindow;
		private ServiceReference<CameraController> cameraController = default(ServiceReference<CameraController>);
		/// <summary>
		/// Set by SetReason and used only for the next box opened. It is cleared after that box's
		/// rewards are granted, so later boxes fall back to the default reason.
		/// </summary>
		private string rewardReason;
		private TrackLocation rewardLocation;
		protected override LocalizationKey WindowTitleLocalizationKey => LocalizationKeys.TabletWindowReward;
		
		public void OnWindowInitialized(global::Pelsara.Framework.UserInterface.Window window)
		{
			rewardBoxOpeningController = LocationID.Reward.Get<RewardBoxOpeningController>();
		}

		public void OnWindowShow()
		{
			cameraController.Reference.SetOverrideCamera(rewardBoxOpeningController.Camera);
			rewardBoxRoutine = Routine.Start(RewardBoxOpeningEnumerator(), this);
			// With backToPreviousWindow, the end of the routine runs the base back handling,
			// because this class's own BackButtonPressed override does nothing.
			if(backToPreviousWindow)
			{
				rewardBoxRoutine.OnEndedEvent += new System.Action(() =>
				{
					base.BackButtonPressed();
				});
				return;
			}
			rewardBoxRoutine.OnEndedEvent += new System.Action(() =>
			{
				// Home is opened only when no boxes remain and the tutorial has been played;
				// otherwise Navigation is opened.
				if (!LocalPlayer.Instance.HasRewardBoxes && LocalPlayer.Instance.HasPlayedTutorial())
				{
					windowService.Reference.Open(WindowID.Main.Home, false);
				}
				else
				{
					windowService.Reference.Open(NormalWindowID.Navigation, false);
				}
			});
		}

		private IEnumerator RewardBoxOpeningEnumerator()
		{
			// With an empty list the routine ends at once, and the end handlers run without any
			// animation.
			if (rewards.Count > 0)
			{
				RewardBox currentRewardBox = rewards[0];
				rewards.RemoveAt(0);
				LocalPlayer.Instance.RemoveReward(currentRewardBox);
				rewardBoxOpeningController.Initialize(currentRewardBox);

				ServiceReference<IWindowService> windowService = default(ServiceReference<IWindowService>);
				TabletHeaderWindow header = windowService.Reference.GetWindow<TabletHeaderWindow>();
				// The header is refreshed and its currency updates are frozen before any reward is
				// granted, so its shown amounts stay put until every reward has been displayed.
				header.SoftCurrencyGUI.ReloadValues(false);
				header.HardCurrencyGUI.ReloadValues(false);
				header.SoftCurrencyGUI.UpdateCurrency = false;
				header.HardCurrencyGUI.UpdateCurrency = false;
				// Rewards are granted from the last index down, skipping any already obtained. A
				// SetReason value replaces both the default text and the RewardScreen location.
				for (int rewardCount = currentRewardBox.Rewards.Count - 1; rewardCount >= 0; rewardCount--)
				{
					Reward reward = currentRewardBox.Rewards[rewardCount];
					if (!reward.Obtained)
					{
						string obtainReason;
						TrackLocation trackLocation = TrackLocation.RewardScreen;
						if (string.IsNullOrEmpty(rewardReason))
						{
							obtainReason = "From reward box: " + reward;
						}
						else
						{
							obtainReason = rewardReason;
							trackLocation = rewardLocation;
						}

						reward.Obtain(obtainReason, trackLocation);
					}
				}
				rewardReason = null;

				rewardBoxOpeningController.SetBackground(true);
				// The box is shown and opened, then each reward is presented in the same
				// last-to-first order, each waited on before the next.
				yield return rewardBoxOpeningController.ShowBoxEnumerator();
				rewardBoxOpeningController.OpenBox();

				for (int rewardCount = currentRewardBox.Rewards.Count - 1; rewardCount >= 0; rewardCount--)
				{
					Reward currentReward = currentRewardBox.Rewards[rewardCount];
					yield return rewardBoxOpeningController.Show(currentReward, TrackLocation.RewardScreen);
				}
				header.SoftCurrencyGUI.UpdateCurrency = true;
				header.HardCurrencyGUI.UpdateCurrency = true;

				yield return rewardBoxOpeningController.HideBoxEnumerator();
			}
		}

		/// <summary>
		/// Opens the last dinner party box in the player's list. All its rewards are granted, but
		/// at most five are kept on screen, taken from the last index down; with seven rewards,
		/// indices 6 to 2 are shown. The dinner party camera is enabled only for the length of this
		/// enumerator.
		/// </summary>
		public IEnumerator DinnerPartyRewardBoxOpeningEnumerator()
		{
			rewardBoxOpeningController.DinnerPartyCamera.enabled = true;
			RewardBox currentRewardBox = LocalPlayer
				.Instance
				.RewardBoxes
				.LastOrDefault(x => x.BoxUsage == RewardBoxUsage.DinnerParty);
			LocalPlayer.Instance.RemoveReward(currentRewardBox);
			rewardBoxOpeningController.Initialize(currentRewardBox);

			for (int rewardCount = currentRewardBox.Rewards.Count - 1; rewardCount >= 0; rewardCount--)
			{
				Reward reward = currentRewardBox.Rewards[rewardCount];
				reward.Obtain("From reward box: " + reward, TrackLocation.RewardScreen);
			}
			rewardBoxOpeningController.SetBackground(false);
			yield return rewardBoxOpeningController.ShowBoxEnumerator();
			rewardBoxOpeningController.OpenBox();

			int rewardsToShow = currentRewardBox.Rewards.Count - 1;
			int rewardsShown = 0;
			for (; rewardsToShow >= 0 && rewardsShown < 5; rewardsToShow--)
			{
				Reward currentReward = currentRewardBox.Rewards[rewardsToShow];
				yield return rewardBoxOpeningController.ShowAndKeep(currentReward, TrackLocation.RewardScreen);
				rewardsShown++;
			}

			yield return new WaitForSeconds(1.5f);
			yield return rewardBoxOpeningController.HideBoxEnumerator();
			rewardBoxOpeningController.DinnerPartyCamera.enabled = false;
		}

		public static void OpenRewards(params RewardBox[] targetRewardsBoxes)
		{
			OpenRewards(false, targetRewardsBoxes);
		}

		public static void OpenRewards(bool backToLastWindow, params RewardBox[] targetRewardsBoxes)
		{
			ServiceReference<IWindowService> windowService = default(ServiceReference<IWindowService>);
			var window = windowService.Reference.GetWindow<RewardTabletWindow>();
			window.Open(targetRewardsBoxes, backToLastWindow);
		}

		public static void OpenRewards(bool backToLastWindow, string reason, TrackLocation location, params RewardBox[] targetRewardsBoxes)
		{
			ServiceReference<IWindowService> windowService = default(ServiceReference<IWindowService>);
			var window = windowService.Reference.GetWindow<RewardTabletWindow>();
			window.SetReason(reason, location);
			window.Open(targetRewardsBoxes, backToLastWindow);
		}

		public void Open(RewardBox[] targetRewardsBoxes, bool backToLastWindow)
		{
			backToPreviousWindow = backToLastWindow;
			rewards = new List<RewardBox>(targetRewardsBoxes);
			Open();
		}

		public void OnWindowHide()
		{
			cameraController.Reference.DisableCameraOverride();
		}

		/// <summary>
		/// Empty, so the device back button cannot interrupt the opening; the routine's end handler
		/// calls the base version instead.
		/// </summary>
		protected override void BackButtonPressed()
		{
		}

		public void SetReason(string reason, TrackLocation location)
		{
			rewardReason = reason;
			rewardLocation = location;
		}
	}
}
