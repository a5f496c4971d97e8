/*
 * Pooled label that fades and scales in while a JuicedText effect loops, and fades out before
 * deactivating itself. OnSpawn resets it to empty, transparent and zero scale, so each spawn
 * starts hidden. ShowEnumerator and HideEnumerator are meant to be yielded from coroutines and
 * finish when their fade tweens complete.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using Pelsara.Jalribex.UI.UIKit;
using BrunoMikoski.TextJuicer;
using Pelsara.Pooling;

namespace Pelsara.Jalribex.Chalk
{
    [RequireComponent(typeof(JuicedText))]
    public class ChalkSkipText : MonoBehaviour, IOnSpawn
    {
        [SerializeField]
        private JuicedText juicedText;
        [SerializeField]
        private Text labelText;

        public void SetText(string targetText)
        {
            this.labelText.text = targetText;
        }

        public IEnumerator ShowEnumerator()
        {
            // Kills earlier tweens whose target is the label, such as a running hide fade, so it
            // cannot fade the label back out.
            labelText.DOKill();

            juicedText.SetProgress(1);
            juicedText.SetPlayForever(true);
            juicedText.Play(false);

            UiKitConfiguration.DoScaleInTween(labelText.transform, 0);
            yield return labelText.DOFade(1, 0.3f).WaitForCompletionEnumerator();
        }

        public void OnSpawn()
        {
            labelText.text = string.Empty;
            labelText.color = new Color(1, 1, 1, 0);
            labelText.transform.localScale = new Vector3(0, 0, 0);
        }

        public IEnumerator HideEnumerator()
        {
            bool fadedOut = false;
            // fadedOut stays false if the fade is killed before it completes, e.g. by a later
            // ShowEnumerator, so the object is deactivated only after a full fade.
            yield return labelText.DOFade(0, 0.3f).OnComplete(() => fadedOut = true).WaitForCompletionEnumerator();
            if (fadedOut)
                gameObject.SetActive(false);
        }
    }
}
