/*
 * Slides a RectTransform in from one side and out to another as a window animation.
 * OnWindowInitialized must run first: it caches the component, records the resting anchored
 * position and derives the enter and exit start points. Show and Hide then tween between these
 * points with DOTween.
 */
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using System;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Generic.Widgets
{
    [RequireComponent(typeof(RectTransform))]
    public class EnterExitWidget : AnimatedWidget, IOnWindowInitialized
    {
        #region Private Fields

        private RectTransform rectTransform;

        /// <summary>
        /// Computed once at initialization, so later changes to the widget's layout or size are not
        /// picked up.
        /// </summary>
        private Vector2 enterScreenPosition;
        private Vector2 exitScreenPosition;
        private Vector2 normalScreenPosition;

        [SerializeField]
        private TweenSettings enter = new TweenSettings() { Direction = Direction.Right, Duration = 0.5f, Ease = Ease.OutBack };
        [SerializeField]
        private TweenSettings exit = new TweenSettings() { Direction = Direction.Left, Duration = 0.5f, Ease = Ease.InBack };

        public enum Direction
        {
            Left,
            Right,
            Top,
            Bottom
        }

        [Serializable]
        public struct TweenSettings
        {
            public Direction Direction;
            public float Duration;
            public Ease Ease;
        }

        #endregion

        #region IOnWindowInitialized implementation

        public void OnWindowInitialized(Window window)
        {
            rectTransform = GetComponent<RectTransform>();

            normalScreenPosition = rectTransform.anchoredPosition;
            enterScreenPosition = GetOutsideScreenPosition(enter.Direction);
            exitScreenPosition = GetOutsideScreenPosition(exit.Direction);
        }

        private Vector2 GetOutsideScreenPosition(Direction direction)
        {
            // The offset is the widget's own width or height; for example, at anchored position
            // (0, 0) with width 300, Right gives (300, 0) and Left gives (-300, 0).
            Vector2 position = rectTransform.anchoredPosition;

            switch (direction)
            {
                case Direction.Left:
                    position.x -= rectTransform.rect.width;
                    break;
                case Direction.Right:
                    position.x += rectTransform.rect.width;
                    break;
                case Direction.Top:
                    position.y += rectTransform.rect.height;
                    break;
                case Direction.Bottom:
                    position.y -= rectTransform.rect.height;
                    break;
                default:
                    // Only an integer cast outside the four enum values reaches here.
                    throw new ArgumentException("Unknown direction: " + direction);
            }

            return position;
        }

        #endregion

        #region AnimatedWidget implementation

        public override void Show(Action onCompleteCallback)
        {
            // Killing running tweens first stops an unfinished Hide from fighting this one, and
            // snapping to the enter point makes every entrance start from the same place.
            rectTransform.DOKill();
            rectTransform.anchoredPosition = enterScreenPosition;
            rectTransform.DOAnchorPos(normalScreenPosition, enter.Duration)
                         .SetEase(enter.Ease)
                         .OnComplete(() => onCompleteCallback());
        }

        public override void Hide(bool instant, Action onCompleteCallback)
        {
            rectTransform.DOKill();
            if (instant)
            {
                rectTransform.anchoredPosition = exitScreenPosition;
                onCompleteCallback();
            }
            else
            {
                // Snapping to the resting point before tweening means an exit always covers the
                // full distance, even if a Show was interrupted.
                rectTransform.anchoredPosition = normalScreenPosition;
                rectTransform.DOAnchorPos(exitScreenPosition, exit.Duration)
                             .SetEase(exit.Ease)
                             .OnComplete(() => onCompleteCallback());
            }
        }

        #endregion
    }
}
