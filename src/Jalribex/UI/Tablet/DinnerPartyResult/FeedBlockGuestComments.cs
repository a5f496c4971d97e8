/*
 * Shows each guest's opinion on a sliding banner, playing a sound per guest, and then waits for
 * continue. Setup populates the opinion widgets and, once the tutorial has been played, levels up
 * every invited guest. After the first click, a finished tutorial makes the coroutine wire the
 * button to OnEndBlockButton and run itself again. That second pass replays the banner and
 * opinions, and its click sets nextScene and ends the block. Before the tutorial is played, the
 * first click ends it.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;

using Pelsara.Localizations;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.UI.UIKit;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

#endregion

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
    public class FeedBlockGuestComments : FeedBlockBase
    {
        #region Serialized Fields
        
        [SerializeField] private GuestOpinionGUIs     guestOpinionGuIs;
        [SerializeField] private Button               continueButton;
        [SerializeField] private RectTransform        backgroundBanner;

        [SerializeField] private AudioItemReference   happyAudio;
        [SerializeField] private AudioItemReference   neutralAudio;
        
        #endregion

        #region Non-serialized Fields

        private bool continueButtonClicked;
        /// <summary>
        /// True ends the block. It is set after a click by OnEndBlockButton or by the tutorial
        /// check, and OnContinueButton clears it.
        /// </summary>
        private bool nextScene;

        #endregion

        #region Methods

        public override void Clear()
        {
            base.Clear();
            
            guestOpinionGuIs.Clear();
            backgroundBanner.transform.localScale = Vector3.one;
            // The banner starts at y 1080 and slides to 0 in ShowContentEnumerator.
            backgroundBanner.anchoredPosition3D   = new Vector3(50.0f, 1080, 0);
            continueButton.onClick.RemoveAllListeners();
            continueButton.gameObject.SetActive(false);
            continueButtonClicked = false;
            nextScene = false;
        }
        
        public override void Setup(DinnerPartyBlogEntry targetBlogEntry)
        {
            base.Setup(targetBlogEntry);
            
            guestOpinionGuIs.Clear();
            guestOpinionGuIs.Populate(blogEntry.Opinions);
            
            if(SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial())
            {
                // Each Setup call levels up every invited guest again.
                for(int i = 0; i < blogEntry.DinnerPartySession.InvitedGuests.Count; i++)
                {
                    blogEntry.DinnerPartySession.InvitedGuests[i].LevelUp();
                }
            }
            
            backgroundBanner.transform.localScale = Vector3.one;
            backgroundBanner.anchoredPosition3D   = new Vector3(50.0f, 1080, 0);
            continueButton.onClick.RemoveAllListeners();
            continueButton.onClick.AddListener(OnContinueButton);
            continueButton.gameObject.SetActive(false);
            continueButtonClicked = false;
            nextScene = false;
        }
        
        protected override IEnumerator ShowContentEnumerator()
        {
            var panelTween = backgroundBanner.DOAnchorPosY(0, 0.5f).SetEase(Ease.OutBack);
            yield return panelTween.WaitForCompletionEnumerator();

            var waitTime = new WaitForSeconds(guestOpinionGuIs.AdditionalWaitTimeBetweenItems);
            for(int i = 0; i < blogEntry.Opinions.Count; i++)
            {
                var opinion   = blogEntry.Opinions[i];
                yield return guestOpinionGuIs.Show(opinion);
                yield return waitTime;
                // Sad plays the neutral sound; every other happiness value plays the happy sound,
                // after the wait.
                if (opinion.Happiness == Guest.Happiness.Sad)
                {
                    neutralAudio.Play();
                }
                else
                {
                    happyAudio.Play();
                }
            }
            
            continueButton.transform.DoScaleInTween(animateAlpha: true, gameLayer: true);

            // No timeout; only a click ends this wait.
            while (!continueButtonClicked)
            {
                yield return null;
            }

            continueButtonClicked = false;
            // Clears OnContinueButton before a second pass adds OnEndBlockButton, so only one
            // handler answers the next click.
            continueButton.onClick.RemoveAllListeners();
            continueButton.transform.DoScaleOutTween(animateAlpha: true, gameLayer: true);
            if (!SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial())
            {
                nextScene = true;
            }

            if (!nextScene)
            {
                continueButton.onClick.AddListener(OnEndBlockButton);
                // The recursive pass replays the banner tween and every opinion before it waits
                // again. That click comes through OnEndBlockButton, which sets nextScene, so the
                // recursion stops after one extra pass.
                yield return ShowContentEnumerator();
            }
        }

        private void OnContinueButton()
        {
            continueButtonClicked = true;
            nextScene             = false;
        }
        private void OnEndBlockButton()
        {
            continueButtonClicked = true;
            nextScene             = true;
        }
        
        #endregion
    }
}
