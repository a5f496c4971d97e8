/*
 * Runs an offer panel for one ingredient bag. Show fills in the bag's name and its single-item
 * package's price and opens the panel. The price button hands the purchase to the buy popup, and a
 * completed purchase closes the panel and runs the callback given to Show. Show must come before a
 * buy click, since the click reads the stored bag.
 */
using System;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.UI.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.IngredientBags
{
    /// <summary>
    /// The offer of an ingredient bag the player has none of: its name and price; buying goes
    /// through the buy popup, after which the offer closes and the bags are shown again.
    /// </summary>
    public class IngredientBagPackageShopGUI : MonoBehaviour
    {
        [SerializeField]
        private Text nameText;

        [SerializeField]
        private PriceButton priceButton;

        [SerializeField]
        private Button closeButton;

        private IngredientBagItem bag;
        private Action onBought;

        /// <summary>
        /// The listeners are added once here rather than in Show, so showing the panel many times
        /// does not stack them.
        /// </summary>
        private void Awake()
        {
            priceButton.Button.onClick.AddListener(OnClickBuy);
            closeButton.onClick.AddListener(Hide);
        }

        public void Show(IngredientBagItem targetBag, Action targetOnBought)
        {
            bag = targetBag;
            onBought = targetOnBought;
            nameText.text = bag.QualityType.DisplayName;
            // A bag without a single-item package fails here; IngredientBagGUI only shows its buy
            // button when the bag has one.
            priceButton.SetPrice(bag.SingleItemPackage.Price);
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void OnClickBuy()
        {
            // Copying the callback now keeps this purchase tied to it, even if Show runs for
            // another bag before the popup completes.
            Action bought = onBought;
            SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                bag.SingleItemPackage,
                1,
                string.Empty,
                bag.QualityType.DisplayName,
                TrackLocation.BuyIngredientBagPopUp,
                () =>
                {
                    Hide();
                    if (bought != null)
                    {
                        bought();
                    }
                },
                null,
                null));
        }
    }
}
