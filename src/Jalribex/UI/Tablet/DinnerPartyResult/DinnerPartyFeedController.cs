/*
 * Plays the blocks of the dinner party feed in order. Setup records the current time scale, stores
 * the blog entry, then clears and prepares every block and enables only those that can be
 * displayed. StartFeed then plays the displayable blocks one after another in array order, and
 * puts the recorded time scale back after each one. Setup must run before StartFeed, since the
 * blocks work from the entry they were given.
 */
using System.Collections;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Time;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.PlayerData.Blog;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{

    public class DinnerPartyFeedController : MonoBehaviour, IOnWindowInitialized, IPointerClickHandler
    {
        private const float SPEED_UP_TIME_SCALE = 3F;

        [SerializeField]
        FeedBlockBase[] feedBlocks;

        Routine showRoutine;
        private DinnerPartyBlogEntry dinnerPartySession;
        private ScrollRect scrollRect;
        private float currentTimescale;
        private ServiceReference<ITimeScaleController> timeScaleService;
        private ServiceReference<IWindowService> windowService;

        public void OnWindowInitialized(Window window)
        {
        }

        public void Setup(DinnerPartyBlogEntry targetDinnerPartySession)
        {
            // Captured before the feed runs so it can be restored after each block.
            this.currentTimescale = this.timeScaleService.Reference.CurrentTimeScale;
            this.dinnerPartySession = targetDinnerPartySession;
            Setup();
        }


        void Setup()
        {
            for (int i = 0; i < feedBlocks.Length; i++)
            {

                FeedBlockBase feedBlock = feedBlocks[i];
                // Clearing before Setup resets whatever a previous party left on the block.
                feedBlock.Clear();
                feedBlock.Setup(this.dinnerPartySession);
                // The block's own CanBeDisplayed decides whether it and its division are shown.
                if (feedBlock.CanBeDisplayed)
                {

                    feedBlock.Enable();
                }
                else {
                    feedBlock.Disable();
                }
            }
        }

        public void StartFeed()
        {
            Routine.Start(ShowEnumerator(), this);
        }



        IEnumerator ShowEnumerator()
        {
            for (int i = 0; i < feedBlocks.Length; i++)
            {
                FeedBlockBase feedBlock = feedBlocks[i];
                if (feedBlock.CanBeDisplayed)
                {
                    // Waits for the block's whole sequence to finish before going on to the next
                    // one.
                    yield return feedBlock.ShowEnumerator();
                    // Puts back the time scale recorded in Setup, undoing any change made while
                    // the block played.
                    this.timeScaleService.Reference.SetTimeScale(this.currentTimescale);
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
        }
    }
}
