/*
 * Covers a shortfall in either currency by offering a purchase. For coins, Show works out how many
 * coins the player lacks, asks the backend what that costs in gems, and opens the shared buy popup
 * with an empty package carrying that gem price. Confirming converts gems to coins, or, if gems
 * are also short, offers the cheapest single-entry in-app gem package that covers the gap and
 * converts once that purchase succeeds. GetHardCurrency offers that same cheapest gem package
 * directly. Each path ends in Close, which runs the stored callback so the waiting buyer can
 * recheck its balance.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.PackageEntries;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Shop
{
    public class BuyCoinsForGems : SingletonBehaviour<BuyCoinsForGems>
    {
        /// <summary>
        /// Prefab rendered into the icon texture of the empty conversion package; read lazily by
        /// AnimatedTexture.
        /// </summary>
        [SerializeField] private GameObject iconPrefab;

        private AnimatedTextureController animatedTexture;

        private static ServiceReference<SpilService> spilService =
            new ServiceReference<SpilService>();

        private static ServiceReference<PopupWindowService> popupWindowService =
            new ServiceReference<PopupWindowService>();

        private static ServiceReference<IWindowService> windowService =
            new ServiceReference<IWindowService>();

        /// <summary>
        /// Set by Show and run by Close, which clears it after running it; GetHardCurrency does not
        /// set it.
        /// </summary>
        private System.Action closeCallback;

        /// <summary>
        /// Gem cost of the missing coins, computed in Show and reused by OnBuyClick and by the
        /// nested gem purchase flow.
        /// </summary>
        private Price price;
        public AnimatedTextureController AnimatedTexture
        {
            get
            {
                // Created on first access and then reused by every later Show.
                if (animatedTexture == null)
                {
                    animatedTexture =
                        new AnimatedTextureController(iconPrefab, SnapshotSizes.Package);
                }

                return animatedTexture;
            }
        }

        /// <summary>
        /// Coins to convert; computed in Show and passed to the backend conversion.
        /// </summary>
        private int missingSoftCurrency;

        public void Show(Price softCurrencyPrice, int amount, System.Action callback)
        {
            closeCallback = callback;
            // Loaded before the popup opens so the package icon has a texture; UnloadTexture
            // releases it, and the buy popup calls that when it hides.
            AnimatedTexture.Load();

            // Total coin cost minus coins owned: a 30-coin price for 2 units with 45 coins owned
            // leaves 15 missing.
            missingSoftCurrency = softCurrencyPrice.CurrencyAmount * amount - spilService.Reference.Inventory.SoftCurrency.Value;
            price = Backend.Daltavik.Inventory.GetHardCurrencyNeededToConvertTo(missingSoftCurrency);
            ShowPopupWindow();
        }

        private void ShowPopupWindow()
        {
            // Has no entries; it only carries the gem price and icon, and the popup's own buy
            // action is replaced by OnBuyClick.
            Package package = new Package(price, AnimatedTexture, new List<PackageEntry>());

            // OnBuyClick becomes the buy button action, so the popup converts currency instead of
            // buying this package; Close is the success action, so the waiting caller rechecks its
            // coins.
            SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                package,
                1,
                LocalizationKeys.PopUpConfirmationTitle.Localized,
                String.Format(LocalizationKeys.TabletRecipesNotEnoughSCPopUpText.Localized, missingSoftCurrency),
                TrackLocation.ConvertHardToSoftCurrencyPopUp,
                Close,
                OnBuyClick,
                null));
        }

        public void GetHardCurrency(Price hardCurrencyPrice, int amount, System.Action callback)
        {
            // Null when no in-app gem package covers the shortfall.
            Package hardCurrencyPackage = GetSmallestHCPackage(hardCurrencyPrice, amount);

            if (hardCurrencyPackage == null)
            {
                // Close runs before the error popup so the caller's flow ends instead of waiting
                // on a purchase that cannot be offered.
                Close();
                popupWindowService.Reference.ShowPopup(LocalizationKeys.PopUpErrorTitle.Localized,
                    LocalizationKeys.NoPackageFound.Localized, LocalizationKeys.OptionRestoreOK.Localized,
                    String.Empty, null);
                return;
            }

            SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                hardCurrencyPackage,
                1,
                string.Empty,
                hardCurrencyPackage.DisplayName,
                TrackLocation.ConvertHardToSoftCurrencyPopUp,
                () =>
                {
                    // Runs as the gem package's success action: the caller's callback is pushed
                    // and at once popped as a success, so the original purchase is retried with
                    // the new gems.
                    SingletonBehaviour<BuyPopupWindow>.Instance.CompleteCurrencyConversion(callback);

                    Close();
                },
                null,
                null));
        }

        private void OnBuyClick()
        {
            // With enough gems the conversion runs at once and the popup's OnPaymentComplete
            // finishes it; otherwise gems must be bought first.
            if (spilService.Reference.Inventory.CanPayPrice(price))
            {
                spilService.Reference.Inventory.ConvertHardToSoftCurrency(missingSoftCurrency,
                    SingletonBehaviour<BuyPopupWindow>.Instance.OnPaymentComplete);
            }
            else
            {
                //Display Buying Hard currency prompt
                Package hardCurrencyPackage = GetSmallestHCPackage(price, 1);

                if (hardCurrencyPackage == null)
                {
                    Close();
                    popupWindowService.Reference.ShowPopup(LocalizationKeys.PopUpErrorTitle.Localized,
                        LocalizationKeys.NoPackageFound.Localized, LocalizationKeys.OptionRestoreOK.Localized,
                        String.Empty, null);
                    return;
                }

                SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                    hardCurrencyPackage,
                    1,
                    string.Empty,
                    hardCurrencyPackage.DisplayName,
                    TrackLocation.ConvertHardToSoftCurrencyPopUp,
                    () =>
                    {
                        // Rechecked after the in-app purchase: if gems still fall short, the flow
                        // ends through Close without converting.
                        if (!spilService.Reference.Inventory.CanPayPrice(price))
                        {
                            Close();
                            return;
                        }

                        // Declared before it is assigned so the lambda can pass itself as the
                        // retry action of the error popup.
                        System.Action ConvertHardToSoftCurrency = null;
                        ConvertHardToSoftCurrency = () =>
                        {
                            spilService.Reference.Inventory.ConvertHardToSoftCurrency(missingSoftCurrency,
                                (result, error) =>
                                {
                                    // On failure the error popup offers retry, which reruns this
                                    // same conversion, or dismiss, which ends the flow through
                                    // Close.
                                    if (result != PaymentResult.Success)
                                    {
                                        popupWindowService.Reference.ShowPopup(LocalizationKeys.AlertPopUp.Localized,
                                            String.Format("{0}\n{1}", LocalizationKeys.PopUpPurchaseError.Localized,
                                                error), LocalizationKeys.ButtonRetry.Localized, string.Empty,
                                            ConvertHardToSoftCurrency, Close);
                                    }
                                    else
                                    {
                                        // No callback is passed, so this only finishes the request
                                        // currently on top of the buy popup's stack.
                                        BuyPopupWindow.instance.CompleteCurrencyConversion();
                                        Close();
                                    }
                                });
                        };

                        ConvertHardToSoftCurrency();
                    },
                    null,
                    null));
            }
        }

        public void UnloadTexture()
        {
            AnimatedTexture.Unload();
        }

        private void Close()
        {
            // Cleared after it runs, so a second Close from another path does nothing.
            if (closeCallback != null)
            {
                closeCallback();
                closeCallback = null;
            }
        }
        
        /// <summary>
        /// Picks the cheapest in-app package whose only entry is at least the missing hard
        /// currency. E.g. with 100 gems missing and packages of 80, 120 and 500 gems priced 1.99,
        /// 2.99 and 9.99, the 2.99 package wins. Returns null when none qualifies.
        /// </summary>
        private static Package GetSmallestHCPackage(Price price, int amount)
        {
            // Gem total for amount units minus gems owned; zero or less lets any gem package
            // qualify.
            int missingHardCurrency = price.CurrencyAmount * amount - spilService.Reference.Inventory.HardCurrency.Value;
            
            IList<Package> packages = spilService.Reference.Shop.InShopPackages;                 
            Package bestOption = null;
            
            foreach (Package p in packages)
            {
                if (p.Entries.Count != 1) continue;
                if (p.Price.Type != PriceType.InAppPurchase) continue;
                
                CurrencyPackageEntry package = p.Entries[0] as CurrencyPackageEntry;
                if (package == null) continue;
                
                if (package.CurrencyType != CurrencyType.Hard) continue;
                
                if (package.Amount.CurrentAmount < missingHardCurrency) continue;
                // Strict less-than keeps the first package found among equal prices.
                if ((bestOption == null) || p.Price.IAPPriceValue < bestOption.Price.IAPPriceValue)
                {
                    bestOption = p;   
                }
            }

            return bestOption;
        }
    }
}
