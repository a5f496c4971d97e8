/*
 * A speech balloon that shows either a text message or an image at a screen point, with a tip on
 * the left or right side. ShowText and ShowImage each turn on one content element and turn off the
 * other, then call Show. Show positions the balloon and restarts its scale-in tween. SetPosition
 * is virtual so that subclasses can place the balloon in another way. The window service reference
 * is static, so every balloon instance shares it to reach the UI camera.
 */
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Generic
{
    public class TextBalloon : MonoBehaviour
    {
        /// <summary>
        /// Shared by all balloons and read in SetPosition for the camera used to convert screen
        /// points.
        /// </summary>
        protected static ServiceReference<IWindowService> windowService;

        /// <summary>
        /// Either content element may be unassigned in the inspector; the null checks below
        /// tolerate that, except that ShowImage always writes to rawImage.
        /// </summary>
        [SerializeField] private Text message;
        [SerializeField] private GameObject leftTip;
        [SerializeField] private GameObject rightTip;
        [SerializeField] private RawImage rawImage;
        [SerializeField] private Vector2 leftTipPivot;
        [SerializeField] private Vector2 rightTipPivot;
        
        public void ShowText(string text, Vector2 screenPosition, bool tipLeft)
        {
            message.text = text;
            message.gameObject.SetActive(true);
            // The image is hidden by disabling its parent object, which is its container, rather
            // than the RawImage itself.
            if (rawImage != null)
                rawImage.transform.parent.gameObject.SetActive(false);
            
            Show(screenPosition, tipLeft);
        }

        public void ShowImage(Texture texture, Vector2 screenPosition, bool tipLeft)
        {
            rawImage.texture = texture;
            if (message != null)
                message.gameObject.SetActive(false);
            rawImage.transform.parent.gameObject.SetActive(true);
            Show(screenPosition, tipLeft);
        }
        
        protected void Show(Vector2 screenPosition, bool tipLeft)
        {
            SetPosition(screenPosition, tipLeft);
            // Kills any scale tween still running from an earlier Show, so the new scale-in starts
            // cleanly instead of competing with it.
            transform.DOKill();
            UiKitConfiguration.DoScaleInTween(transform); 
        }

        protected virtual void SetPosition(Vector2 screenPosition, bool tipLeft)
        {
            RectTransform rectTransform = (RectTransform) transform;
            // The pivot decides which corner of the balloon sits on the target point, so each
            // pivot should line up with its tip graphic.
            rectTransform.pivot = tipLeft ? leftTipPivot : rightTipPivot;
            
            Vector2 localPoint;
            // Converts the screen point into the parent's local space through the UI camera, so
            // the parent must be a RectTransform.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
                (RectTransform) rectTransform.parent, screenPosition, windowService.Reference.UICamera, out localPoint);
            
            rectTransform.anchoredPosition = localPoint;
            leftTip.SetActive(tipLeft);
            rightTip.SetActive(!tipLeft);
        }
    }
}
