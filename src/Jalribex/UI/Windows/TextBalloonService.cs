/*
 * A window that hosts one balloon per balloon type and waits for a tap to dismiss it. Each Show
 * method turns on the balloon for the given type, fills it and opens this window. It then stores a
 * callback that runs once on the next touch-up. The touch-up listener is attached only while the
 * window is shown. Clear hides every balloon, and Open(WindowLayer) sets the layer before opening.
 */
using System;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.TextBalloons;
using Pelsara.Jalribex.UI.Touch;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Windows
{
    public class TextBalloonService : Window, IOnWindowShow, IOnWindowHide
    {
        /// <summary>
        /// Indexed by the numeric value of TextBalloonType, so entries must follow the enum order.
        /// </summary>
        [SerializeField]
        [EnumAsIndex(typeof(TextBalloonType))]
        private TextBalloon[] textBalloons;
        [SerializeField]
        private TouchController touchController;
        [SerializeField]
        private AudioItemReference onTapAudio;
        
        private Action onTouchCallback;
        private WindowLayer previousLayer;

        public void OnWindowShow()
        {
            touchController.OnTouchUpEvent += OnTouchUp;
        }

        public void OnWindowHide()
        {
            touchController.OnTouchUpEvent -= OnTouchUp;
        }

        /// <summary>
        /// The back button does nothing here; only a tap moves the dialog on.
        /// </summary>
        protected override void BackButtonPressed()
        {
            return;
        }

        private void OnTouchUp(PointerEventData data)
        {
            // The callback is cleared before it runs, so the callback can show a new balloon and
            // store a new callback without that being wiped. A tap with no callback plays no
            // sound.
            Action action = onTouchCallback;
            if (action != null)
            {
                onTouchCallback = null;
                onTapAudio.Play();
                action();
            }
        }

        public void ShowSaraDialog(TextBalloonInTablet.SaraExpression saraExpression, string text, Vector2 screenPosition, bool tipLeft, Action onTouchCallback)
        {
            // The cast throws if the SpeechInTablet slot does not hold a TextBalloonInTablet.
            TextBalloonInTablet textBalloon = (TextBalloonInTablet)textBalloons[(int)TextBalloonType.SpeechInTablet];
            textBalloon.gameObject.SetActive(true);
            textBalloon.ShowText(text, screenPosition, tipLeft, saraExpression);
            windowService.Reference.Open(ID, false);
            // Stored after Open, replacing any callback still waiting from an earlier balloon.
            this.onTouchCallback = onTouchCallback;
        }

        public void ShowText(TextBalloonType type, string text, Vector2 screenPosition, bool tipLeft, Action onTouchCallback)
        {
            var textBalloon = textBalloons[(int) type];
            textBalloon.gameObject.SetActive(true);
            textBalloon.ShowText(text, screenPosition, tipLeft);
            windowService.Reference.Open(ID, false);
            this.onTouchCallback = onTouchCallback;
        }
        
        public void ShowImage(TextBalloonType type, Texture texture, Vector2 screenPosition, bool tipLeft, Action onTouchCallback)
        {
            var textBalloon = textBalloons[(int) type];
            textBalloon.gameObject.SetActive(true);
            textBalloon.ShowImage(texture, screenPosition, tipLeft);
            windowService.Reference.Open(ID, false);
            this.onTouchCallback = onTouchCallback;
        }

        /// <summary>
        /// Deactivates every balloon, not only the one shown last; the window itself stays open.
        /// </summary>
        public void Clear()
        {
            for (var i = 0; i < textBalloons.Length; ++i)
            {
                textBalloons[i].gameObject.SetActive(false);
            }
        }

        public new IWindow Open(WindowLayer targetLayer)
        {
            layer = targetLayer;
            return Open();
        }
    }
}
