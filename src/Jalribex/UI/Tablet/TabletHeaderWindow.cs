/*
 * The header bar across the top of tablet windows, configured again for each content window passed
 * to Open. Open stores that window, shows or hides the back and close buttons, and chooses between
 * the player panel and a title. It then applies the window's colour theme and opens the header.
 * The back and close clicks are forwarded to the stored window. OnWindowLoaded then animates the
 * title in, and it needs Open to have set currentWindow first. SetCloseButtons holds a flag that
 * ToggleButtons combines with each request, so the buttons stay locked while it is false.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.Tablet.Header;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.UI.UIKit.Buttons;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet
{
    public class TabletHeaderWindow : Window, IOnWindowInitialized, IOnWindowLoaded
    {
        [SerializeField]
        protected Text title;

        [SerializeField]
        private DefaultButton backButton;
        [SerializeField]
        private DefaultButton closeButton;
        [SerializeField]
        private Image backgroundPatternImage;
        [SerializeField]
        private Image sharkToothImage;
        /// <summary>
        /// Indexed by the numeric value of each window's Theme, so this array and themeColors need
        /// one entry per theme value.
        /// </summary>
        [SerializeField]
        private Sprite[] themeBackground;
        [SerializeField]
        private Color[] themeColors;
        [SerializeField]
        private LocalPlayerGUISubPrefab localPlayerGUI;
        [SerializeField]
        private CurrenciesGUISubPrefab currenciesGUI;

        private RectTransform titleRectTransform;
        private TabletContentWindow currentWindow;
        /// <summary>
        /// Set by SetCloseButtons; while false, ToggleButtons cannot make the buttons interactable.
        /// </summary>
        private bool backButtonsActivated;

        /// <summary>
        /// Reads through the sub-prefab's Instance, while the next two properties search the
        /// children, including inactive ones.
        /// </summary>
        public CurrencyGUI SoftCurrencyGUIPrefab => currenciesGUI.Instance.SoftCurrencyGUI;
        public CurrencyGUI SoftCurrencyGUI => currenciesGUI.GetComponentInChildren<CurrenciesGUI>(true).SoftCurrencyGUI;
        public CurrencyGUI HardCurrencyGUI => currenciesGUI.GetComponentInChildren<CurrenciesGUI>(true).HardCurrencyGUI;
        /// <summary>
        /// Unlike the two properties above, this search skips inactive objects, so it returns null
        /// while the currencies panel is inactive.
        /// </summary>
        public CurrenciesGUI CurrenciesGUI => currenciesGUI.GetComponentInChildren<CurrenciesGUI>();

        /// <summary>
        /// Caches the title's RectTransform for the slide in OnWindowLoaded and wires the buttons
        /// once; OnDestroy removes the same listeners.
        /// </summary>
        public void OnWindowInitialized(Window window)
        {
            titleRectTransform = (RectTransform) title.transform;

            backButton.Button.onClick.AddListener(OnClickBack);
            closeButton.Button.onClick.AddListener(OnClickClose);

            backButtonsActivated = true;
        }

        private void OnDestroy()
        {
            backButton.Button.onClick.RemoveListener(OnClickBack);
            closeButton.Button.onClick.RemoveListener(OnClickClose);
        }

        private void OnClickClose()
        {
            AudioController.Play("menu_general_button_close");
            // currentWindow is only set by Open, so a click before the first Open has no window to
            // forward to.
            currentWindow.OnClickClose();
        }

        private void OnClickBack()
        {
            currentWindow.OnClickBack();
        }

        public virtual void Open(TabletContentWindow targetTabletWindow)
        {
            currentWindow = targetTabletWindow;

            if (currentWindow.ShowBackButton)
            {
                backButton.Show(true);
            }
            else
            {
                backButton.Hide(true);
            }

            if (currentWindow.ShowCloseButton)
            {
                closeButton.Show(true);
            }
            else
            {
                closeButton.Hide(true);
            }
            
            title.gameObject.SetActive(false);

            if (currentWindow.ShowPlayerInformation)
            {
                localPlayerGUI.gameObject.SetActive(true);
                // Moves the player panel 160 units right when the back button is shown, leaving
                // room for the button; otherwise it sits at the origin.
                localPlayerGUI.RectTransform.anchoredPosition = !currentWindow.ShowBackButton
                    ? new Vector2(0, 0)
                    : new Vector2(160, 0);
            }
            else
            {
                // The title text is set here but kept hidden; OnWindowLoaded fades and slides it
                // in.
                string currentWindowTitleText = currentWindow.WindowTitle.Localized;

                title.text = currentWindowTitleText;
                title.gameObject.SetActive(false);
                localPlayerGUI.gameObject.SetActive(false);
            }

            // Repeats the branch above for the player panel and also sets the currencies panel
            // from the window's flag.
            localPlayerGUI.gameObject.SetActive(currentWindow.ShowPlayerInformation);
            currenciesGUI.gameObject.SetActive(currentWindow.ShowCurrencies);

            SetTheme(currentWindow);

            Open();
        }

        private void SetTheme(TabletContentWindow tabletWindow)
        {
            sharkToothImage.color = themeColors[(int) tabletWindow.Theme];
            backgroundPatternImage.sprite = themeBackground[(int)tabletWindow.Theme];
        }

        public void SetTitle(string newTitleText)
        {
            title.text = newTitleText;
        }
        
        public void ToggleButtons(TabletContentWindow targetTabletWindow, bool interactible)
        {
            // Both buttons take the same state: interactable only when the request and
            // backButtonsActivated are both true.
            backButton.SetInteractible(interactible && backButtonsActivated);
            closeButton.SetInteractible(interactible && backButtonsActivated);
        }

        public void SetCloseButtons(bool b)
        {
            backButtonsActivated = b;
            // Applies the new flag at once; passing false locks both buttons until
            // SetCloseButtons(true) is called.
            ToggleButtons(null, backButtonsActivated);
        }

        public virtual void OnWindowLoaded()
        {
            if (!currentWindow.ShowPlayerInformation)
            {
                // Sets the alpha to zero first so the fade below always runs from transparent to
                // opaque over 0.3 seconds.
                var c = this.title.color;
                c.a = 0.0f;
                this.title.color = c;

                this.title.DOKill();
                this.title.DOFade(1f, 0.3f);


                Vector2 placeHolder = titleRectTransform.anchoredPosition;
                // Places the title at x = 200 and then tweens it to x = 220 over 0.5 seconds, a
                // short slide to the right that runs with the fade.
                placeHolder.x = 200;
                titleRectTransform.anchoredPosition = placeHolder;

                this.titleRectTransform.DOKill();
                this.titleRectTransform.DOAnchorPosX(220, 0.5F);

                this.title.gameObject.SetActive(true);
                this.localPlayerGUI.gameObject.SetActive(false);
            }
        }
    }
}
