using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// The game's own tween shortcuts on top of DOTween: pop-in and pop-out scaling, moving to another transform,
    /// fading a canvas group out, counting a number up in a text, scrolling a list to an item, and waiting for a
    /// tween in a coroutine.
    /// </summary>
    public static class DOTweenExtensions
    {
        /// <summary>
        /// Grows the object from nothing to its scale (to one when it was shrunk to zero). The object is switched on
        /// when the tween starts, after any delay, so it stays hidden until then.
        /// </summary>
        public static Tweener DOAppear(this Transform transform, float duration, Ease ease)
        {
            Vector3 scale = transform.localScale == Vector3.zero ? Vector3.one : transform.localScale;
            bool started = false;
            return DOTween.To(t =>
                {
                    transform.localScale = scale * t;
                    if (!started)
                    {
                        started = true;
                        transform.gameObject.SetActive(true);
                    }
                }, 0f, 1f, duration)
                .SetEase(ease)
                .SetTarget(transform);
        }

        /// <summary>
        /// Moves the object to the destination's position, following the destination if it moves meanwhile; the
        /// start is where the object is when the tween starts, after any delay.
        /// </summary>
        public static Tweener DOMove(this Transform transform, Transform destination, float duration)
        {
            Vector3 start = Vector3.zero;
            bool started = false;
            return DOTween.To(t =>
                {
                    if (!started)
                    {
                        started = true;
                        start = transform.position;
                    }
                    transform.position = Vector3.LerpUnclamped(start, destination.position, t);
                }, 0f, 1f, duration)
                .SetTarget(transform);
        }

        /// <summary>Shrinks the object to nothing; it stays active, so the caller hides it once the tween is done.</summary>
        public static Tweener DODisappear(this Transform transform, float duration, Ease ease)
        {
            return transform.DOScale(0f, duration).SetEase(ease);
        }

        public static Tweener DOFadeOut(this CanvasGroup canvasGroup, float duration)
        {
            return canvasGroup.DOFade(0f, duration);
        }

        /// <summary>
        /// Counts the number shown in the text (the first integer in it, 0 if none) to endValue, writing each
        /// whole value through format ("+{0}" shows "+35").
        /// </summary>
        public static Tweener DONumber(this Text text, int endValue, float duration, string format = "{0}")
        {
            Match shown = Regex.Match(text.text ?? "", @"-?\d+");
            int startValue = shown.Success && int.TryParse(shown.Value, out int parsed) ? parsed : 0;
            return DOTween.To(x => text.text = string.Format(format, Mathf.RoundToInt(x)), startValue, endValue, duration)
                .SetTarget(text);
        }

        /// <summary>Scrolls so the item's centre comes to the middle of the view, as far as the content allows, on the axes the scroll rect moves.</summary>
        public static Tweener DOScrollToItem(this ScrollRect scrollRect, RectTransform item, float duration)
        {
            RectTransform content = scrollRect.content;
            RectTransform view = scrollRect.viewport != null ? scrollRect.viewport : (RectTransform)scrollRect.transform;
            Vector2 centre = content.InverseTransformPoint(item.TransformPoint(item.rect.center));
            Rect contentRect = content.rect;
            Vector2 target = scrollRect.normalizedPosition;
            for (int axis = 0; axis < 2; axis++)
            {
                if (!(axis == 0 ? scrollRect.horizontal : scrollRect.vertical))
                    continue;
                float hidden = contentRect.size[axis] - view.rect.size[axis];
                if (hidden > 0f)
                    target[axis] = Mathf.Clamp01((centre[axis] - contentRect.min[axis] - view.rect.size[axis] / 2f) / hidden);
            }
            Vector2 from = scrollRect.normalizedPosition;
            return DOTween.To(t => scrollRect.normalizedPosition = Vector2.Lerp(from, target, t), 0f, 1f, duration)
                .SetTarget(scrollRect);
        }

        /// <summary>Yields until the tween has completed or been killed.</summary>
        public static IEnumerator WaitForCompletionEnumerator(this Tween tween)
        {
            while (tween != null && tween.IsActive() && !tween.IsComplete())
            {
                yield return null;
            }
        }
    }
}
