/*
 * Base class for one block of the dinner party feed. A block gets the blog entry through Setup and
 * is switched on or off together with its optional division. ShowEnumerator plays the division's
 * intro if there is one, then the subclass content, then a half-second pause. Clear resets the
 * division and drops the entry.
 */
using System.Collections;
using Pelsara.Jalribex.PlayerData.Blog;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
    public abstract class FeedBlockBase : MonoBehaviour
    {
        [SerializeField]
        private bool focusOnShow = true;

        protected DinnerPartyBlogEntry blogEntry;

        [SerializeField]
        protected FeedBlockDivision division = null;

        public bool FocusBeforeShow {
            get
            {
                return focusOnShow;
            }
        }

        /// <summary>
        /// Subclasses override this to report when they have nothing to show; the controller then
        /// disables and skips them.
        /// </summary>
        public virtual bool CanBeDisplayed {
            get {
                return true;
            }
        }

        public RectTransform RectTransform {
            get
            {
                // This cast requires the block's transform to be a RectTransform.
                return (RectTransform)this.transform;
            }
        }

        public virtual void Clear()
        {
            if (this.division != null)
            {
                this.division.Clear();
            }
            // Without Setup after Clear, subclasses that read blogEntry would find null.
            this.blogEntry = null;
        }

        public virtual void Setup(DinnerPartyBlogEntry targetBlogEntry)
        {
            this.blogEntry = targetBlogEntry;
        }

        public IEnumerator ShowEnumerator()
        {
            if(this.division != null)
            {
                yield return division.Show();
            }

            yield return ShowContentEnumerator();
            // Half-second gap before the controller moves on to the next block.
            yield return new WaitForSeconds(0.5f);

        }

        protected abstract IEnumerator ShowContentEnumerator();

        /// <summary>
        /// Enable and Disable keep the block and its division visible or hidden together.
        /// </summary>
        public virtual void Enable()
        {
            this.gameObject.SetActive(true);
            if (this.division != null)
            {
                this.division.gameObject.SetActive(true);
            }
        }
        public virtual void Disable()
        {
            this.gameObject.SetActive(false);
            if (this.division != null)
            {
                this.division.gameObject.SetActive(false);
            }
        }
    }


}
