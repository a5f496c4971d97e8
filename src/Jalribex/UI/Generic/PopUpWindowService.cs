/*
 * Drives a single reusable popup window and registers itself in the ServiceLocator once its window
 * initializes. ShowPopup fills the texts, chooses a size, stores the confirm and close callbacks
 * and opens the window. UpdateMessage swaps content in place, and HideConfirmButton switches to a
 * loading line. Confirm clicks run their callback only after the window is hidden, close clicks
 * and the back action run theirs right after closing, and Close clears both callbacks so a later
 * click cannot fire stale ones.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Generic
{
    public sealed class PopupWindowService : MonoBehaviour, IOnWindowInitialized
    {
        #region Private Fields

        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Text descriptionText;
        [SerializeField]
        private Text buttonText;
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private Button confirmButton;
        [SerializeField]
        private Text loadingText;
        [SerializeField]
        private Window window;

        [SerializeField]
        private BackFunction backFunction;

        private Action confirmCallback;
        private Action closeCallback;
        /// <summary>
        /// Set on each ShowPopup call; when true the close button stays hidden and both close and
        /// back presses are ignored.
        /// </summary>
        private bool cantClose;

        public enum PopUpSize
        {
            small,
            medium,
            big
        }

        [SerializeField]
        private RectTransform popupWindow;
        /// <summary>
        /// These sizes are applied to popupWindow.sizeDelta for small, medium and big; medium, for
        /// example, gives 600 by 575.
        /// </summary>
        private Vector2 minimumSize = new Vector2(454f, 528f);
        private Vector2 mediumSize = new Vector2(600f, 575f);
        private Vector2 maximumSize = new Vector2(654f, 628f);
        #endregion
        public bool IsOpen => window.State == WindowState.Shown;
        #region Public Methods

        public IWindow ShowPopup(string title, string description, string confirmText, string inprogressText,
                                 Action confirmCallback = null, Action closeCallback = null, bool cantClosePopUp = false, PopUpSize size = PopUpSize.medium)
        {
            // A null confirm callback falls back to Close, so the confirm button still dismisses
            // the popup.
            this.confirmCallback = confirmCallback ?? Close;
            this.closeCallback = closeCallback;

            titleText.text = title;

            switch (size)
            {
                case PopUpSize.small:
                    popupWindow.sizeDelta = minimumSize;
                    break;
                case PopUpSize.medium:
                    popupWindow.sizeDelta = mediumSize;
                    break;
                case PopUpSize.big:
                    popupWindow.sizeDelta = maximumSize;
                    break;
                // Reached only for values cast outside the enum, which fall back to the small
                // size.
                default:
                    popupWindow.sizeDelta = minimumSize;
                    break;
            }

            descriptionText.text = description;
            buttonText.text = confirmText;
            loadingText.text = inprogressText;

            // Every field touched by loading or click handling is reset here, since the same popup
            // is reused between calls.
            confirmButton.interactable = true;
            cantClose = cantClosePopUp;
            closeButton.interactable = !cantClosePopUp;

            confirmButton.gameObject.SetActive(true);
            closeButton.gameObject.SetActive(!cantClosePopUp);
            loadingText.gameObject.SetActive(false);

            confirmButton.transform.localScale = Vector3.one;
            closeButton.transform.localScale = Vector3.one;

            return window.Open();
        }

        public void HideConfirmButton()
        {
            SetLoadingState(true);
        }

        private void SetLoadingState(bool isLoading)
        {
            loadingText.gameObject.SetActive(isLoading);
            confirmButton.gameObject.SetActive(!isLoading);
            // The close button reappears after loading only when the popup was opened as closable.
            closeButton.gameObject.SetActive(!isLoading && !cantClose);
        }

        public void Close()
        {
            window.Close(false);

            // This will prevent unintentional callback execution
            closeCallback = null;
            confirmCallback = null;
        }

        #endregion

        #region IOnWindowInitialized implementation

        public void OnWindowInitialized(Window window)
        {
            closeButton.onClick.AddListener(OnCloseClick);
            confirmButton.onClick.AddListener(OnConfirmClick);

            backFunction.SetOnBackPressedAction(OnCloseClick);

            ServiceLocator.Instance.RegisterInstance(typeof(PopupWindowService), this);
        }

        #endregion

        #region Private Methods

        private void OnConfirmClick()
        {
            // Kill the event, so it does not trigger multiple times
            SetLoadingState(true);
            AudioController.Play("menu_general_button_next");
            // The callback is copied before Close clears the field, and the copy runs once the
            // window reports that it is hidden.
            Action afterClose = confirmCallback;
            window.WaitForHidden(() =>
            {
                if (afterClose != null)
                {
                    afterClose();
                }
            });
            Close();
        }

        public void UpdateMessage(string message, string confirmText, Action confirmCallback = null, Action closeCallback = null)
        {
            confirmButton.interactable = true;
            closeButton.interactable = !cantClose;
            descriptionText.text = message;
            buttonText.text = confirmText;
            // Null arguments keep the callbacks already stored instead of clearing them.
            if (confirmCallback != null)
            {
                this.confirmCallback = confirmCallback;
            }
            if (closeCallback != null)
            {
                this.closeCallback = closeCallback;
            }
            SetLoadingState(false);
        }

        private void OnCloseClick()
        {
            // A close button that is not interactable, whether because of cantClose or an earlier
            // click, makes this a no-op, which also blocks the back action. Disabling both buttons
            // next stops a repeat click while closing.
            if (!confirmButton.interactable || !closeButton.interactable)
                return;

            confirmButton.interactable = false;
            closeButton.interactable = false;

            // Copied for the same reason as in OnConfirmClick, but invoked immediately rather than
            // after the hide finishes.
            Action callback = closeCallback;

            Close();
            AudioController.Play("menu_general_button_close");

            if (callback != null)
            {
                callback();
            }
        }

        private void OnDestroy()
        {
            ServiceLocator.Instance.Remove<PopupWindowService>();
        }

        #endregion
    }
}
