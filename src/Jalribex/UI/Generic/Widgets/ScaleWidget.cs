/*
 * Animates a window by scale, using the shared UiKitConfiguration scale-in and scale-out tweens.
 */
using DG.Tweening;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.UIKit;
using System;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Generic.Widgets
{
    public class ScaleWidget : AnimatedWidget
    {
        #region AnimatedWidget implementation

        public override void Hide(bool instant, Action onCompleteCallback)
        {
            if (!instant)
                UiKitConfiguration.DoScaleOutTween(transform).OnComplete(() => onCompleteCallback());
            else
            {
                // The instant path stops running tweens and zeros the scale so a pending tween
                // cannot restore it, then reports completion at once.
                transform.DOKill();
                transform.localScale = new Vector3(0f, 0f, 0f);
                onCompleteCallback?.Invoke();
            }
        }

        public override void Show(Action onCompleteCallback)
        {
            UiKitConfiguration.DoScaleInTween(transform).OnComplete(() => onCompleteCallback());
        }

        #endregion
    }
}
