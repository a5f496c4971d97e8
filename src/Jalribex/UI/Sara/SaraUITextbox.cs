/*
 * Shows a message in a UI text box and hides it again. ShowEnumerator and HideEnumerator run
 * tweened appear and disappear animations as coroutines, and Hide deactivates the box at once.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Sara
{
    public class SaraUITextbox : MonoBehaviour
    {
        [SerializeField]
        private Text text;

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public IEnumerator ShowEnumerator(string message)
        {
            // The object is activated first so that a box left inactive by Hide can show the new
            // text and animate.
            this.gameObject.SetActive(true);

            this.text.text = message;

            yield return this.transform.DOAppear(0.25f, Ease.OutExpo).WaitForCompletionEnumerator();
        }

        public IEnumerator HideEnumerator()
        {
            yield return this.transform.DODisappear(0.25f, Ease.OutExpo).WaitForCompletionEnumerator();

            // Deactivation waits until the yielded disappear enumerator has finished.
            this.Hide();
        }
    }
}
