/*
 * Divider played above a feed block. Clear hides it, collapses both lines horizontally and shrinks
 * the icon to nothing. Show grows the lines back to full width and pops the icon in, then waits
 * half a second. That wait ends before the icon's 0.2 s delay plus 0.5 s tween, so the next
 * content starts while the icon is still growing.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
    [RequireComponent(typeof(LayoutElement))]
    public class FeedBlockDivision : MonoBehaviour
    {
        [SerializeField]
        private Image leftLine = null;
        [SerializeField]
        private Image rightLine = null;
        [SerializeField]
        private Image icon = null;

        public IEnumerator Show()
        {
            leftLine.transform.DOScaleX(1, 0.3f).SetEase(Ease.OutBounce);
            rightLine.transform.DOScaleX(1, 0.3f).SetEase(Ease.OutBounce);
            icon.transform.DOScale(1, 0.5f).SetDelay(0.2f).SetEase(Ease.OutBack);
            yield return new WaitForSeconds(0.5f);
        }

        public void Clear()
        {
            // Deactivated here; FeedBlockBase.Enable switches it back on.
            this.gameObject.SetActive(false);
            // X scale 0 with Y kept at 1 collapses each line to nothing, ready for the DOScaleX to
            // 1 in Show.
            this.leftLine.transform.localScale = new Vector3(0, 1, 1);
            this.rightLine.transform.localScale = new Vector3(0, 1, 1);
            this.icon.transform.localScale = new Vector3(0, 0, 0);
        }
    }
}
