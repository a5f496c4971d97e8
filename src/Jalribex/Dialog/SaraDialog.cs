using System;
using System.Collections;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Characters;
using Pelsara.Jalribex.UI.Sara;
using Pelsara.Localizations;
using UnityEngine;

namespace Pelsara.Jalribex.Dialog
{
    /// <summary>
    /// A talk of Sara set up in the inspector: its lines are shown one after the other in Sara's
    /// overlay, each with its position, animation and localized text; a tap goes to the next line,
    /// and after the last one the overlay slides out.
    /// </summary>
    [Serializable]
    public class SaraDialog
    {
        [SerializeField]
        private SaraDialogLine[] lines = new SaraDialogLine[0];

        /// <summary>
        /// Shows the lines; onShowText runs each time a line's text appears.
        /// </summary>
        public IEnumerator PlayDialogEnumerator(Action onShowText = null)
        {
            SaraUIOverlay overlay = SaraUIOverlay.Instance;
            for (int i = 0; i < lines.Length; i++)
            {
                SaraDialogLine line = lines[i];
                // Only the first line slides Sara in; the next ones change her text and pose in place.
                yield return overlay.ShowEnumerator(line.Position, line.Animation, line.Key.Localize(), i == 0);
                if (onShowText != null)
                {
                    onShowText();
                }
                // The tap that showed the text must end before the one that moves on.
                yield return null;
                while (!Input.GetMouseButtonDown(0) && Input.touchCount == 0)
                {
                    yield return null;
                }
            }
            if (lines.Length > 0)
            {
                yield return overlay.HideEnumerator();
            }
        }

        /// <summary>
        /// Plays the dialog and calls onComplete when Sara has left.
        /// </summary>
        public Routine ShowDialog(Action onComplete)
        {
            return Routine.Start(Play(onComplete));
        }

        private IEnumerator Play(Action onComplete)
        {
            yield return PlayDialogEnumerator();
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    /// <summary>
    /// One line of a SaraDialog.
    /// </summary>
    [Serializable]
    public class SaraDialogLine
    {
        [SerializeField]
        private SaraUIPositionType position;

        [SerializeField]
        private SaraAnimationType animation;

        [SerializeField, LocalizationKey]
        private string key;

        public SaraUIPositionType Position { get { return position; } }

        public SaraAnimationType Animation { get { return animation; } }

        public string Key { get { return key; } }
    }
}
