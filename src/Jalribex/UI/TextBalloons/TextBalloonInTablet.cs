/*
 * A balloon that sits in the tablet and shows a character head beside its content. Each Show call
 * first sets the head texture for the chosen expression, then runs the base display. It also
 * replaces the base positioning, so the balloon is moved by an offset instead of being anchored to
 * a screen point.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.TextBalloons
{
    public class TextBalloonInTablet : TextBalloon
    {
        public enum SaraExpression
        {
            Normal, Happy, Surprise, Thinking
        }

        /// <summary>
        /// Indexed by the expression's numeric value, so there must be one texture per expression,
        /// in enum order.
        /// </summary>
        [SerializeField]
        [EnumAsIndex(typeof(SaraExpression))]
        private Texture[] saraExpressionImages;

        [SerializeField]
        private RawImage saraHead;

        private Vector2 originalPosition;

        public void ShowText(string text, Vector2 screenPosition, bool tipLeft, SaraExpression expression = SaraExpression.Normal)
        {
            saraHead.texture = saraExpressionImages[(int)expression];
            base.ShowText(text, screenPosition, tipLeft);
        }

        public void ShowImage(Texture texture, Vector2 screenPosition, bool tipLeft, SaraExpression expression = SaraExpression.Normal)
        {
            saraHead.texture = saraExpressionImages[(int)expression];
            base.ShowImage(texture, screenPosition, tipLeft);
        }

        /// <summary>
        /// Here screenPosition is an offset from the balloon's first anchored position, not a
        /// screen point; the pivot and tips are not changed.
        /// </summary>
        protected override void SetPosition(Vector2 screenPosition, bool tipLeft)
        {
            RectTransform rectTransform = (RectTransform)transform;
            // Records the starting position on the first call, so repeated calls add offsets to
            // the same base rather than piling them up. Example: base (10, 20) with offset (5, 0)
            // gives (15, 20) every time.
            if (originalPosition == default(Vector2))
            {
                originalPosition = rectTransform.anchoredPosition;
            }
            rectTransform.anchoredPosition = originalPosition;
            rectTransform.anchoredPosition += screenPosition;
        }
    }
}
