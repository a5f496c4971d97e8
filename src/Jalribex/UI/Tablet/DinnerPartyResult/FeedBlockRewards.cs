/*
 * Grants the dinner-party reward box and waits until it has been opened. Setup generates the box
 * from the session, shows its texture and adds it to the player at once. The coroutine wires both
 * buttons to OnClickOpen, scales in either the gift box or the tutorial button, and then polls
 * rewardsGiven. Once tutorial step 10 has been played, OnClickOpen starts the reward window's
 * opening routine, whose finish callback is the only place that sets rewardsGiven. Otherwise it
 * opens the navigation window.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.UI.Tablet.Rewards;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.UI.Windows;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;


#endregion

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
    public class FeedBlockRewards : FeedBlockBase
    {
        #region Serialized Fields

        [SerializeField] private List<RectTransform> panelsToHide;
        [SerializeField] private RawImage                 giftBoxRawImage;
        [SerializeField] private Button                   openButton;
        
        [SerializeField] private Button tutorialContinueButton;

        #endregion
        
        #region Non-serialized Fields

        private RewardBoxOpeningController rewardBoxOpeningController;
        
        private readonly ServiceReference<IWindowService>         windowService    = new ServiceReference<IWindowService>();

        private RewardBox generatedRewardBox;
        /// <summary>
        /// Polled each frame by ShowContentEnumerator; set only by the finish callback of the
        /// opening routine.
        /// </summary>
        private bool      rewardsGiven;

        #endregion
        
        #region Methods
        
        private void OnClickOpen()
        {
            // Both listeners are dropped first, so further clicks cannot start the opening a
            // second time.
            openButton.onClick.RemoveAllListeners();
            tutorialContinueButton.onClick.RemoveAllListeners();
            giftBoxRawImage.transform.DoScaleOutTween();
            tutorialContinueButton.transform.DoScaleOutTween();

            if (TutorialID.Step10.Tutorial.HasPlayed)
            {
                foreach (RectTransform rectTransform in panelsToHide)
                {
                    rectTransform.DoScaleOutTween(animateAlpha:true);
                }

                var rewardScreen = windowService.Reference.GetWindow<RewardTabletWindow>();

                // The routine is started with this block as its owner, and its finish event
                // releases the wait loop in ShowContentEnumerator.
                Routine.Start(rewardScreen.DinnerPartyRewardBoxOpeningEnumerator(), this).OnFinishedEvent += delegate
                {
                    rewardsGiven = true;
                };
            }
            else
            {
                WindowID.Main.Navigation.GetWindow().Open();
            }
        }
        
        public override void Clear()
        {
            base.Clear();
            generatedRewardBox = null;
            rewardsGiven       = false;

            // A zero scale keeps both elements hidden until their scale-in tween.
            tutorialContinueButton.transform.localScale = new Vector3(0,0,0);
            giftBoxRawImage.transform.localScale = new Vector3(0,0,0);
            giftBoxRawImage.texture             = null;
        }
        
        public override void Setup(DinnerPartyBlogEntry targetBlogEntry)
        {
            base.Setup(targetBlogEntry);
            rewardsGiven = false;
            generatedRewardBox = targetBlogEntry.DinnerPartySession.GenerateRewardBox();
            giftBoxRawImage.texture     = generatedRewardBox.Visuals.GUITexture;
            // The reward is added during Setup, before the player presses open.
            LocalPlayer.Instance.AddReward(generatedRewardBox);
            rewardBoxOpeningController = LocationID.Reward.Get<RewardBoxOpeningController>();

        }
        
        protected override IEnumerator ShowContentEnumerator()
        {
            openButton.onClick.AddListener(OnClickOpen);
            tutorialContinueButton.onClick.AddListener(OnClickOpen);

            // With step 12 played the gift box scales in; otherwise the tutorial continue button
            // does. Both call OnClickOpen.
            if (SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial(TutorialID.Step12))
            {
                yield return giftBoxRawImage.transform.DoScaleInTween(animateAlpha: true).WaitForCompletionEnumerator();
            }
            else
            {
                yield return tutorialContinueButton.transform.DoScaleInTween(animateAlpha: true).WaitForCompletionEnumerator();
            }
            
            while (!rewardsGiven)
            {
                yield return null;
            }
        }

        #endregion
    }
}
