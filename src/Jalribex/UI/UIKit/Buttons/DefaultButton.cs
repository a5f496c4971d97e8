/*
 * Shows and hides a button with UiKitConfiguration's scale tweens, or at once when not animated.
 * It also exposes the Button component, which is looked up on first use and then kept.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Buttons
{
    /// <summary>
    /// A button that scales in when shown and out when hidden, with UiKitConfiguration's tweens
    /// when animated and at once otherwise.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class DefaultButton : MonoBehaviour
    {
        private Button button;

        public Button Button
        {
            get
            {
                if (button == null)
                {
                    button = GetComponent<Button>();
                }
                return button;
            }
        }

        public void Show(bool animated)
        {
            gameObject.SetActive(true);
            if (animated)
            {
                UiKitConfiguration.DoScaleInTween(transform, 0, true);
            }
            else
            {
                // Sets the scale to one, so the button shows at full size whatever scale it was
                // left at.
                transform.localScale = Vector3.one;
            }
        }

        public void Hide(bool animated)
        {
            // Hiding a button that is not active in the hierarchy skips the tween and deactivates
            // it at once, the same as a non-animated hide.
            if (animated && gameObject.activeInHierarchy)
            {
                UiKitConfiguration.DoScaleOutTween(transform, 0, false, true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void SetInteractible(bool interactible)
        {
            Button.interactable = interactible;
        }
    }
}
