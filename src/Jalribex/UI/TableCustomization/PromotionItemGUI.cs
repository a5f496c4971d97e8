/*
 * Fills a promotion card from a PromotionItem once, in Initialize, and then refreshes only the
 * countdown every frame through Update. Both paths write the timer through UpdateTimer, which
 * reads the inherited item field. Because of this, the card does no timer work until Initialize
 * has set an item.
 */
namespace Pelsara.Jalribex.UI.TableCustomization
{
    using System;
    using Pelsara.Jalribex.TableVisuals;
    using Pelsara.Jalribex.UI.Generic;
    using Pelsara.Jalribex.UI.Shop;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// A promoted bundle of table items: the first item's picture, the discount, the old and the
    /// new price, and the time the promotion has left.
    /// </summary>
    public class PromotionItemGUI : InteractableItemGUI<PromotionItem>
    {
        [SerializeField]
        private RawImage picture;

        [SerializeField]
        private Text discountText;

        [SerializeField]
        private Text oldPriceText;

        [SerializeField]
        private PriceGUI price;

        [SerializeField]
        private Text timerText;

        public override void Initialize(PromotionItem targetItem, Action<PromotionItem> targetPointerClickCallback)
        {
            base.Initialize(targetItem, targetPointerClickCallback);
            // A promotion with no first item leaves the picture empty rather than failing.
            picture.texture = targetItem.FirstItem != null ? targetItem.FirstItem.GUITexture : null;
            discountText.text = targetItem.DiscountLabel;
            oldPriceText.text = targetItem.OldPrice.ToString();
            price.SetPrice(targetItem.Package.Price);
            UpdateTimer();
        }

        private void Update()
        {
            // Keeps Update from reaching UpdateTimer before an item is set.
            if (item != null)
            {
                UpdateTimer();
            }
        }

        private void UpdateTimer()
        {
            if (item.Timer == null)
            {
                timerText.text = string.Empty;
                return;
            }
            TimeSpan left = TimeSpan.FromSeconds(item.Timer.RemainingTimeAsSeconds);
            // Hours are the total, not the part within a day: 90000 seconds show as 25:00:00.
            timerText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)left.TotalHours, left.Minutes, left.Seconds);
        }
    }
}
