using System;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
	/// <summary>
	/// Component for Level Up Notification
	/// </summary>
	public class LevelUpPopup : SingletonBehaviour<LevelUpPopup>, IOnWindowInitialized, IOnWindowBackPressed
	{
		#region Fields

		/// <summary>
		/// Close Button
		/// </summary>
		[SerializeField]
		private Button closeButton;

		/// <summary>
		/// Continue Button
		/// </summary>
		[SerializeField]
		private Button continueButton;

		/// <summary>
		/// Level up effect
		/// </summary>
		[SerializeField]
		private ParticleSystem levelUpEffect;

		/// <summary>
		/// Text for new level
		/// </summary>
		[SerializeField]
		private Text levelText;

		/// <summary>
		/// GUIs for unlock objects
		/// </summary>
		[SerializeField]
		private LevelUpUnlockGUISSubPrefab unlockGuisSubPrefab;

		/// <summary>
		/// GUI for Local Player
		/// </summary>
		[SerializeField]
		private AvatarGUISubPrefab avatarGUISubPrefab;

		/// <summary>
		/// Transform of the background sun rays
		/// </summary>
		[SerializeField]
		private Transform sunRaysTransform;

		/// <summary>
		/// Rotation angle per second
		/// </summary>
		[SerializeField]
		private float rotationAnglePerSecond = -20f;

		/// <summary>
		/// Event for close
		/// </summary>
		public Action onCloseEvent;

		/// <summary>
		/// Set by either button or back press; the show coroutine polls it to cut the item reveal
		/// short and to finish.
		/// </summary>
		private bool clickedClose;

		/// <summary>
		/// The window component for this controller.
		/// </summary>
		private Window window;

		#endregion

		#region Event Handlers

		/// <summary>
		/// Called when the window is initialized.
		/// </summary>
		public void OnWindowInitialized(Window window)
		{
			// Kept so ShowEnumerator can open the window; showing before initialization would fail
			// on a null window.
			this.window = window;

			// Starts hidden; ShowEnumerator activates it after setting scale to zero so it scales
			// in from nothing.
			gameObject.SetActive(false);

			closeButton.onClick.AddListener(OnCloseClicked);
			continueButton.onClick.AddListener(OnCloseClicked);

			// Registered only after listeners are attached, so callers reaching the instance get
			// working buttons.
			RegisterInstance(this);
		}

		/// <summary>
		/// Called by the close button.
		/// </summary>
		private void OnCloseClicked()
		{
			// Set before dispatching so the coroutine sees the close even if a listener starts
			// another show.
			clickedClose = true;

			onCloseEvent.Dispatch();
		}

		#endregion

		#region Private Methods

		private void OnDestroy()
		{
			closeButton.onClick.RemoveAllListeners();
			continueButton.onClick.RemoveAllListeners();
		}

		/// <summary>
		/// Called when the back button is pressed.
		/// </summary>
		public void OnWindowBackPressed()
		{
			// Back only closes while the close button is visible, matching what the player could
			// tap.
			if (closeButton.gameObject.activeSelf)
				OnCloseClicked();
		}

		/// <summary>
		/// Resets to the hidden state; called both on early close during the reveal and at the end
		/// of the coroutine.
		/// </summary>
		public void Clear()
		{
			gameObject.SetActive(false);
			continueButton.gameObject.SetActive(false);
			unlockGuisSubPrefab.gameObject.SetActive(false);

			// Removes the added unlock items so the next level up does not show the previous list.
			unlockGuisSubPrefab.Instance.Clear();
		}
		#endregion

		#region Anim Methods

		/// <summary>
		/// Coroutine for display the Level Up popup
		/// </summary>
		/// <param name="unlockedItems">Items to unlock</param>
		public System.Collections.IEnumerator ShowEnumerator(List<UnlockItem> unlockedItems)
		{
			// Opened before activation; clickedClose is reset here so a close from an earlier show
			// does not end this one at once.
			window.Open();

			continueButton.gameObject.SetActive(false);
			clickedClose = false;

			// Ensure scale is 0
			transform.localScale = Vector3.zero;

			// Activate the object
			gameObject.SetActive(true);

			// Animate Scale In
			transform.DOScale(1f, 0.5f);

			// Local Player GUI
			// First, animate levelup main effect and level up sound
			levelUpEffect.Play(true);
			// The effect plays and the sound is triggered in the same frame as the scale-in tween
			// starts.
			AudioController.Play("game_level_up");

			// Only loads when missing; a player without an avatar still reaches Display with
			// whatever Avatar returns.
			if (LocalPlayer.Instance.HasAvatar && !LocalPlayer.Instance.Avatar.IsLoaded)
				LocalPlayer.Instance.Avatar.Load();

			avatarGUISubPrefab.Instance.Display(LocalPlayer.Instance.Avatar, true);
			avatarGUISubPrefab.Instance.SetBackgroundColor(Color.yellow);
			avatarGUISubPrefab.Instance.Animate(AvatarObject.AnimationType.VeryHappy);
			// Level is stored zero-based, so a stored 4 is shown as 5.
			levelText.text = (LocalPlayer.Instance.Level.Value+1).ToString();

			yield return new WaitForSeconds(1f);

			// Create Items
			foreach (var item in unlockedItems)
			{
				// Don't show the last unlock item, as that is what prompted the level up popup
				if (item.UnlockType != UnlockItem.Type.LevelUp)
					unlockGuisSubPrefab.Instance.AddItem(item);
			}

			// Items start white and inactive; each is revealed below by its own Show tween.
			unlockGuisSubPrefab.Instance.SetColorOnItems(Color.white);
			unlockGuisSubPrefab.Instance.SetActiveItems(false);
			unlockGuisSubPrefab.gameObject.SetActive(true);

			// Items are revealed one per iteration without waiting, and at most three, since the
			// loop breaks once count exceeds 2.
			yield return new WaitForSeconds(1f);
			int count = 0;
			foreach (var item in unlockGuisSubPrefab.Instance.Items)
			{
				item.Value.Show();
				// Checked after each Show so a close during the reveal hides everything and skips
				// the rest.
				if (clickedClose)
				{
					Clear();
					break;
				}
				count++;
				if (count > 2)
					break;
			}

			// Zero scale first so the scale-in tween grows the button from nothing rather than
			// popping it.
			continueButton.transform.localScale = new Vector3(0f, 0f, 0f);
			continueButton.gameObject.SetActive(true);
			UiKitConfiguration.DoScaleInTween(continueButton.transform, 0);

			// Waits a frame at a time until a button or back press sets clickedClose.
			while (!clickedClose)
				yield return null;

			Clear();
		}

		private void Update()
		{
			// Frame-rate independent: at -20 degrees per second and 0.02 s per frame, each frame
			// turns the rays by -0.4 degrees.
			float angle = rotationAnglePerSecond * Time.deltaTime;
			sunRaysTransform.localRotation *= Quaternion.Euler(0,0,angle);
		}

		#endregion
	}

}
