/*
 * Shared purchase confirmation popup. Show and BuyPackage push requests onto a stack, and the buy
 * button runs either a caller-supplied action or buys the top request, routing players short of
 * coins or gems through BuyCoinsForGems first. OnPaymentComplete pops the top request, runs its
 * success action and hides the window; a failure shows a retry popup. If a new request arrives
 * while the window is shown, the window is hidden first and refilled once hidden.
 * OnWindowInitialized must run before the other methods, since it stores the window and creates
 * the stack.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Generic;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Shop
{
    [RequireComponent(typeof(Window))]
    public class BuyPopupWindow : SingletonBehaviour<BuyPopupWindow>, IOnWindowInitialized, IOnWindowHide, IOnWindowBackPressed
    {
        [SerializeField]
        private Text titleText;

        [SerializeField]
        private Text descriptionText;

        [SerializeField]
        private Text processingText;

        [SerializeField]
        private PriceGUI priceGUI;

        [SerializeField]
        private Button buyButton;

        [SerializeField]
        private Button closeButton;

        [SerializeField]
        private RawImage renderedImage;
        
        [SerializeField]
        private Pelsara.Jalribex.Audio.AudioItemReference buySuccessAudio;

        [SerializeField]
        private GameObject itemDisplay;
        
        private Window window;

        /// <summary>
        /// Buy button action; each Show sets it to the request's own click action or, if that is
        /// null, to BuyPackage.
        /// </summary>
        private System.Action onClickCallback;
        /// <summary>
        /// Taken from the popped request in OnPaymentComplete, run once, then cleared.
        /// </summary>
        private System.Action successfullCallback;
        /// <summary>
        /// Taken from the top request when it finishes or is dismissed; Close runs it after the
        /// window hides, then clears it.
        /// </summary>
        private System.Action onCloseCallback;

        /// <summary>
        /// True only when this popup loaded the texture itself, so Close unloads only what it
        /// loaded.
        /// </summary>
        private bool hasJustLoadedTexture;
        private LoadableTexture loadableTexture;

        private ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();
        private ServiceReference<PopupWindowService> popupWindowService = new ServiceReference<PopupWindowService>();

        public class PurchaseInfo
        {
            public Package package;
            public string title;
            public string description;
            public TrackLocation location;
            public ObservableInt amount;
            public System.Action successfullCallback;
            public System.Action onClickCallback;
            public System.Action closeCallback;
            public string specialReason;
            public string reasonDetails;

            public PurchaseInfo(Package package, int amount, string title, string description,
                                TrackLocation location, System.Action successfullCallback, System.Action onClickCallback = null, System.Action closeCallback = null, string specialReason = null, string reasonDetails = null)
            {
                this.package = package;
                this.title = title;
                this.description = description;
                this.location = location;
                // A new observable per request; Show and BuyPackage subscribe UpdatePrice so later
                // amount changes refresh the shown price.
                this.amount = new ObservableInt();
                this.amount.Set(amount);
                this.successfullCallback = successfullCallback;
                this.onClickCallback = onClickCallback;
                this.closeCallback = closeCallback;
                this.specialReason = specialReason;
                this.reasonDetails = reasonDetails;
            }

            public override string ToString()
            {
                return description + " " + location;
            }
        }

        [SerializeField] private RectTransform processingTextTransform;
        [SerializeField] private RectTransform buyButtonTransform;
        
        /// <summary>
        /// Pending requests, newest on top; nested flows such as currency conversion push over the
        /// original purchase, so the innermost finishes first.
        /// </summary>
        private Stack<PurchaseInfo> purchasesList;
        private int currentPurchase = -1;
        
        public void Show(PurchaseInfo purchaseInfo)
        {
            purchasesList.Push(purchaseInfo);
            purchaseInfo.amount.OnValueChangeEvent += UpdatePrice;
            // Only the newest request's click action is kept, so showing a nested request replaces
            // the buy button's behavior.
            if (purchaseInfo.onClickCallback == null)
            {
                this.onClickCallback = BuyPackage;
            }
            else
            {
                this.onClickCallback = purchaseInfo.onClickCallback;
            }

            System.Action show = () =>
                {

                    // An empty title falls back to the description.
                    if (string.IsNullOrEmpty(purchaseInfo.title))
                    {
                        purchaseInfo.title = purchaseInfo.description;
                    }

                    // Only packages with a loadable texture show the item display; a texture that
                    // is already loaded is reused and stays loaded after close.
                    if (purchaseInfo.package.AnimatedTexture.CanBeLoaded)
                    {
                        loadableTexture = purchaseInfo.package.AnimatedTexture;
                        if (!purchaseInfo.package.AnimatedTexture.IsLoaded)
                        {
                            purchaseInfo.package.AnimatedTexture.Load();
                            hasJustLoadedTexture = true;
                        }

                        renderedImage.texture = purchaseInfo.package.AnimatedTexture.Texture;
                    }

                    titleText.text = purchaseInfo.title;
                    descriptionText.text = purchaseInfo.description;

                    priceGUI.SetPrice(purchaseInfo.package.Price, purchaseInfo.amount.Value);

                    itemDisplay.SetActive(purchaseInfo.package.AnimatedTexture.CanBeLoaded);

                    // Restores the buttons that OnBuyClicked hid while an earlier purchase was
                    // processing.
                    EnableInput(true);

                    window.Open();
                };

            // When already shown, hide without running the close action and fill in the new
            // content only after the window is hidden.
            if (window.State == WindowState.Shown)
            {
                Close(false).WaitForHidden(show);
            }
            else
            {
                show();
            }
        }

        /// <summary>
        /// Buys the top request; nothing happens when the stack is empty.
        /// </summary>
        private void BuyPackage()
        {
            if (purchasesList.Count > 0 )
                TryToBuyPackage(purchasesList.Peek());
        }
        
        /// <summary>
        /// Buys without opening this window; the push lets OnPaymentComplete pop the request
        /// afterwards.
        /// </summary>
        public void BuyPackage(PurchaseInfo Item)
        {
            purchasesList.Push(Item);
            Item.amount.OnValueChangeEvent += UpdatePrice;
            BuyPackage();
        }
        
        private void TryToBuyPackage(PurchaseInfo item)
        {
            // Affordable purchases go straight to Buy; otherwise the price's currency decides
            // between converting gems to coins and buying gems.
            if (!spilService.Reference.Inventory.CanPayPrice(item.package.Price, item.amount.Value))
            {
                if (item.package.Price.CurrencyType == CurrencyType.Soft)
                {
                    SingletonBehaviour<BuyCoinsForGems>.Instance.Show(item.package.Price, item.amount.Value,
                        () =>
                        {
                            // Rechecked once the conversion flow closes: buy if the player can now
                            // pay, otherwise dismiss the whole stack.
                            if (spilService.Reference.Inventory.CanPayPrice(item.package.Price, item.amount.Value))
                                item.package.Buy(item.amount.Value, item.location, OnPaymentComplete,
                                    item.specialReason, item.reasonDetails);
                            else
                                OnCloseClicked();
                        });
                }
                else if (item.package.Price.CurrencyType == CurrencyType.Hard)
                {
                    // Same recheck and buy-or-dismiss once the gem purchase flow closes.
                    SingletonBehaviour<BuyCoinsForGems>.Instance.GetHardCurrency(item.package.Price, item.amount.Value,
                        () =>
                        {
                            if (spilService.Reference.Inventory.CanPayPrice(item.package.Price, item.amount.Value))
                                item.package.Buy(item.amount.Value, item.location, OnPaymentComplete,
                                    item.specialReason, item.reasonDetails);
                            else
                                OnCloseClicked();
                        });
                }
            }
            else
            {
                item.package.Buy(item.amount.Value, item.location, OnPaymentComplete, item.specialReason, item.reasonDetails);
            }
        }

        public void BuyAfterShown()
        {
            // Presses buy automatically once the window has finished opening.
            window.WaitForShown(OnBuyClicked);
        }

        public void CompleteCurrencyConversion(System.Action callback = null)
        {
            if (callback != null)
            {
                // Pushes a request with no package whose success action is the callback, so the
                // success path below pops it and runs the callback while the requests beneath stay
                // pending.
                purchasesList.Push(new PurchaseInfo(null, 1,
                    string.Empty,
                    "CompleteCurrencyConversion",
                    TrackLocation.ConvertHardToSoftCurrencyPopUp,
                    callback,
                    null,
                    null));
            }
            
            // Handled as a successful payment so the normal pop-and-close path runs.
            OnPaymentComplete(PaymentResult.Success, string.Empty);
        }
        
        public void OnPaymentComplete(PaymentResult result, string error)
        {
            if (result == PaymentResult.Success)
            {
                // The success sound plays only when the last pending request finishes, not after
                // nested conversions.
                if (purchasesList.Count == 1)
                {
                    buySuccessAudio.Play();
                }

                if (purchasesList.Count > 0)
                {
                    // Both actions are read before the pop; the close action runs later, once the
                    // window hides.
                    successfullCallback = purchasesList.Peek().successfullCallback;
                    onCloseCallback = purchasesList.Peek().closeCallback;

                    purchasesList.Pop();
                    currentPurchase--;
                }

                if (successfullCallback != null)
                {
                    successfullCallback();
                    successfullCallback = null;
                }

                // Passing true runs the popped request's close action once the window is hidden.
                Close(true);
            }
            else
            {
                // Hides without the close action so retry can reopen the same window.
                window.Close(false);

                popupWindowService.Reference.ShowPopup(LocalizationKeys.AlertPopUp.Localized,
                    Localization.Localize(string.Format("PurchaseFailureReason{0}", error)),
                    LocalizationKeys.ButtonRetry.Localized, string.Empty,
                    () =>
                    {
                        // Retry reopens the window with input enabled and the stack intact, so the
                        // player can press buy again.
                        currentPurchase--;
                        popupWindowService.Reference.Close();
                        EnableInput(true);
                        window.Open();
                    }, () =>
                    {
                        // Dismiss drops every pending request but keeps the top request's close
                        // action to run after hiding.
                        if (purchasesList.Count > 0)
                        {
                            onCloseCallback = purchasesList.Peek().closeCallback;
                            purchasesList.Clear();
                            currentPurchase = -1;
                        }

                        Close(true);
                    });
            }
        }

        public void OnWindowInitialized(Window window)
        {
            this.window = window;

            buyButton.onClick.AddListener(OnBuyClicked);
            closeButton.onClick.AddListener(OnCloseClicked);

            // The stack exists only from here on; Show, BuyPackage and OnPaymentComplete all use
            // it.
            purchasesList = new Stack<PurchaseInfo>();
            RegisterInstance(this);
        }

        private void OnCloseClicked()
        {
            AudioController.Play("menu_general_button_close");

            // Dismissing clears every pending request, outer ones included, and keeps only the top
            // request's close action.
            if (purchasesList.Count > 0)
            {
                onCloseCallback = purchasesList.Peek().closeCallback;
                purchasesList.Clear();
                currentPurchase = -1;
            }

            Close(true);
        }

        private IWindow Close(bool callCloseCallback)
        {
            // Registered before the window starts closing so the cleanup runs once it is hidden.
            window.WaitForHidden(delegate
                {
                    if(callCloseCallback)
                        if (onCloseCallback != null) 
                        {
                            onCloseCallback();
                        } 

                    onCloseCallback = null;

                    if (loadableTexture != null)
                    {
                        // Also releases the BuyCoinsForGems icon texture whenever this popup held
                        // a loadable texture.
                        SingletonBehaviour<BuyCoinsForGems>.Instance.UnloadTexture();

                        // Unload only what this popup loaded; textures that were already loaded
                        // stay loaded.
                        if (hasJustLoadedTexture)
                        {
                            loadableTexture.Unload();
                        }

                        hasJustLoadedTexture = false;
                        loadableTexture = null;
                    }
                });

            // Returned so callers can wait for the window to finish hiding.
            return window.Close(false);
        }

        private void OnBuyClicked()
        {
            AudioController.Play("menu_general_button_select");
            // Hides buy and close and shows the processing text, blocking repeat presses until
            // Show or retry enables input again.
            EnableInput(false);
            onClickCallback();
        }

        private void EnableInput(bool enable)
        {
            processingText.gameObject.SetActive(!enable);
            // The processing text takes the place of the buy button.
            processingTextTransform.position = buyButtonTransform.position;
            buyButton.gameObject.SetActive(enable);
            closeButton.gameObject.SetActive(enable);
        }

        private void OnDestroy()
        {
            buyButton.onClick.RemoveAllListeners();
            closeButton.onClick.RemoveAllListeners();
        }

        public void OnWindowHide()
        {
            processingText.gameObject.SetActive(false);
        }

        public void OnWindowBackPressed()
        {
            // Back acts as close only while the close button is visible, so it is ignored during
            // processing.
            if (closeButton.gameObject.activeSelf)
            {
                OnCloseClicked();
            }
        }

        private void UpdatePrice(int previousValue, int newValue, int change)
        {
            // Keeps the current price and changes only the unit count.
            priceGUI.SetPrice(priceGUI.Price, newValue);
        }
    }
}
