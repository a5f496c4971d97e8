using System;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Generic.Widgets
{
    /// <summary>
    /// A part of the screen that animates in when its window shows and out when it hides: inside a
    /// window it gets the window's callbacks, elsewhere a WidgetLinker hands it the window's events.
    /// </summary>
    public abstract class AnimatedWidget : MonoBehaviour, IWindowEventListener, IOnWindowShow, IOnWindowHide
    {
        public abstract void Show(Action onCompleteCallback);

        public abstract void Hide(bool instant, Action onCompleteCallback);

        public void RegisterEvents(IWindow dispatcher)
        {
            dispatcher.OnShowEvent += OnWindowShow;
            dispatcher.OnHideEvent += OnWindowHide;
        }

        public void UnregisterEvents(IWindow dispatcher)
        {
            dispatcher.OnShowEvent -= OnWindowShow;
            dispatcher.OnHideEvent -= OnWindowHide;
        }

        private void OnWindowShow(IWindow window)
        {
            OnWindowShow();
        }

        private void OnWindowHide(IWindow window)
        {
            OnWindowHide();
        }

        public void OnWindowShow()
        {
            Show(() => { });
        }

        public void OnWindowHide()
        {
            Hide(false, () => { });
        }
    }
}
