/*
 * Auto-scrolls the credits. Show puts the ScrollRect back at the top (normalized y 1). Update then
 * keeps giving it a fixed upward content velocity, which scrolls toward the bottom until it gets
 * there.
 */
namespace Pelsara.Jalribex.UI.Tablet
{
    using UnityEngine;
    using UnityEngine.UI;
    using Pelsara.Localizations;
    
    public class CreditsWindow : TabletContentWindow
    {
        const float SCROLL_SPEED = 80.0f;
        [SerializeField]
        private ScrollRect scrollRect;
        
        protected override LocalizationKey WindowTitleLocalizationKey
        {
            get
            {
                return LocalizationKeys.OptionsCredits;
            }
        }
        
        public void Show()
        {
            scrollRect.normalizedPosition = new Vector2(0, 1);
            scrollRect.inertia = true;
        }
        
        private void Update() {
            // Driving stops once the position is within 0.001 of the bottom (normalized y 0), so
            // the list comes to rest at its end.
            if (scrollRect.normalizedPosition.y > 0.001f) {
                scrollRect.velocity = new Vector2(0, SCROLL_SPEED);
            }
        }
    }
}
