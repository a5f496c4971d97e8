/*
 * Drives one pooled chalk line. Each time the pool hands it out, OnSpawn resets it to empty,
 * transparent and zero scale. SetText fills it, ShowEnumerator scales it up and fades it in, and
 * HideEnumerator fades it out and then deactivates it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Pooling;

namespace Pelsara.Jalribex.Chalk
{
    /// <summary>
    /// A pooled chalk line written on the kitchen board: fades and scales in, fades out.
    /// </summary>
    public class ChalkText : MonoBehaviour, IOnSpawn
    {
        [SerializeField]
        private Text labelText;

        public void SetText(string targetText)
        {
            this.labelText.text = targetText;
        }

        public IEnumerator ShowEnumerator()
        {
            // Stops fades still running on the label, such as an unfinished hide, before fading in
            // again.
            labelText.DOKill();
            UiKitConfiguration.DoScaleInTween(labelText.transform, 0);
            yield return labelText.DOFade(1, 0.3f).WaitForCompletionEnumerator();
        }

        public IEnumerator HideEnumerator()
        {
            yield return labelText.DOFade(0, 0.3f).WaitForCompletionEnumerator();
            gameObject.SetActive(false);
        }

        public void OnSpawn()
        {
            labelText.text = string.Empty;
            labelText.color = new Color(1, 1, 1, 0);
            labelText.transform.localScale = Vector3.zero;
        }
    }
}
