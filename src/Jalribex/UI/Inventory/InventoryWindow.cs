/*
 * Tablet window for the inventory with switchable category tabs. Each category gets the selection
 * callback on initialization. Showing the window always selects Dishes, and hiding it hides the
 * current tab and clears the selection. Switching tabs hides the old one, animates the background
 * width and pattern to the new tab's BackgroundSize over 0.2 seconds, and then shows the new tab.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using UnityEngine;
    using DG.Tweening;

    using Pelsara.Framework.Attributes;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Jalribex.UI.Tablet;
    using Pelsara.Localizations;
    using Pelsara.Jalribex.UI.UIKit;

    public class InventoryWindow : TabletContentWindow, IOnWindowShow, IOnWindowHide, IOnWindowInitialized
    {
        [SerializeField]
        [EnumAsIndex(typeof(InventoryCategory.Type))]
        private InventoryCategory[] categories = null;

        [SerializeField]
        private RectTransform backgroundRect = default(RectTransform);

        [SerializeField]
        private AnimatedUVRawImage backgroundPattern = default(AnimatedUVRawImage);

        private InventoryCategory selectedCategory;

        protected override LocalizationKey WindowTitleLocalizationKey
        {
            get { return (LocalizationKey)"TabletWindowStorage"; }
        }

        protected override WindowID HeaderWindowID
        {
            get { return WindowID.TabletHeaderInventory; }
        }

        public void OnWindowInitialized(Window window)
        {
            foreach (var category in categories)
            {
                category.Initialize(SelectCategory);
            }
        }

        public InventoryCategory GetCategory(InventoryCategory.Type type)
        {
            // Relies on the array being laid out in enum order.
            return categories[(int)type];
        }

        public void OnWindowShow()
        {
            SelectCategory(GetCategory(InventoryCategory.Type.Dishes));
        }

        public void OnWindowHide()
        {
            // Cleared so that the next OnWindowShow does not find Dishes already selected and
            // return early without showing it.
            selectedCategory.Hide();
            selectedCategory = null;
        }

        private void SelectCategory(InventoryCategory targetCategory)
        {
            if (selectedCategory != null)
            {
                // Choosing the current tab again is ignored, so it is not hidden and shown again.
                if (selectedCategory == targetCategory)
                {
                    return;
                }

                selectedCategory.Hide();
            }

            selectedCategory = targetCategory;
            SetBackground();
            selectedCategory.Show();
        }

        private void SetBackground()
        {
            // Only the right anchor moves. A BackgroundSize of 0.5 shrinks the background to half
            // the width, and 1.0 fills it.
            backgroundRect.DOAnchorMax(new Vector2(selectedCategory.BackgroundSize, 1.0f), 0.2f);

            // The pattern multiplier is tweened to the same value as the width, so the pattern
            // keeps pace with the resize.
            DOTween.To(() => backgroundPattern.PatternMultiplier,
                x => backgroundPattern.PatternMultiplier = x,
                selectedCategory.BackgroundSize, 0.2f);
        }
    }
}
