namespace Pelsara.Jalribex.UI.UIKit
{
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// UiKitConfiguration's scale tweens called on the transform. With animateAlpha the object's
    /// canvas group (or graphic) fades along with the scale. UI tweens ignore the time scale, so
    /// they run while the game is slowed or paused; with gameLayer they follow the game's time.
    /// </summary>
    public static class UiKitTweenExtensions
    {
        public static Tween DoScaleInTween(this Transform targetTransform, int delayIndex = 0, bool fromZero = false,
            bool activateOnStart = false, bool animateAlpha = false, bool gameLayer = false)
        {
            Tween tween = UiKitConfiguration.DoScaleInTween(targetTransform, delayIndex, fromZero, activateOnStart);
            return Finish(tween, targetTransform, animateAlpha ? 1f : (float?)null, UiKitConfiguration.Instance.ScaleInTime,
                delayIndex * UiKitConfiguration.Instance.ScaleInDelay, gameLayer);
        }

        public static Tween DoScaleOutTween(this Transform targetTransform, int delayIndex = 0, bool fromOne = false,
            bool disableOnComplete = false, bool animateAlpha = false, bool gameLayer = false)
        {
            Tween tween = UiKitConfiguration.DoScaleOutTween(targetTransform, delayIndex, fromOne, disableOnComplete);
            return Finish(tween, targetTransform, animateAlpha ? 0f : (float?)null, UiKitConfiguration.Instance.ScaleOutTime,
                delayIndex * UiKitConfiguration.Instance.ScaleOutDelay, gameLayer);
        }

        public static Tween DoScaleInTweenY(this Transform targetTransform, int delayIndex = 0, bool fromZero = false,
            bool activateOnStart = false)
        {
            return UiKitConfiguration.DoScaleInTweenY(targetTransform, delayIndex, fromZero, activateOnStart).SetUpdate(true);
        }

        public static Tween DoScaleOutTweenY(this Transform targetTransform, int delayIndex = 0, bool fromOne = false,
            bool disableOnComplete = false)
        {
            return UiKitConfiguration.DoScaleOutTweenY(targetTransform, delayIndex, fromOne, disableOnComplete).SetUpdate(true);
        }

        private static Tween Finish(Tween tween, Transform targetTransform, float? alpha, float duration, float delay, bool gameLayer)
        {
            tween.SetUpdate(!gameLayer);
            if (alpha == null)
            {
                return tween;
            }
            // Fading in shows the object: a part kept hidden until then (a feed block's continue button) comes on with it.
            if (alpha.Value > 0f)
            {
                targetTransform.gameObject.SetActive(true);
            }

            CanvasGroup canvasGroup = targetTransform.GetComponent<CanvasGroup>();
            if (canvasGroup != null)
            {
                canvasGroup.alpha = 1f - alpha.Value;
                canvasGroup.DOFade(alpha.Value, duration).SetDelay(delay).SetUpdate(!gameLayer);
                return tween;
            }

            Graphic graphic = targetTransform.GetComponent<Graphic>();
            if (graphic != null)
            {
                Color color = graphic.color;
                color.a = 1f - alpha.Value;
                graphic.color = color;
                graphic.DOFade(alpha.Value, duration).SetDelay(delay).SetUpdate(!gameLayer);
            }
            return tween;
        }
    }
}
