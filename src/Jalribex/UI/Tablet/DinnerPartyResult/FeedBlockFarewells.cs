/*
 * Runs the farewell stage of a dinner-party result feed. Setup fills the guest opinion widgets
 * from the blog entry, and the show coroutine then fades in a dark overlay with camera blur and
 * reveals one opinion per invited guest. It waits for the continue button or a timeout, raises the
 * farewell event and hides the opinions. It then picks a camera target and window from the
 * tutorial state and pending reward boxes, fades both overlays out, resets the table visuals and
 * opens that window, and may show a Facebook popup. The click flag that OnContinueButton sets is
 * the only state the button shares with the coroutine.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Backend.Facebook;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.UI.Windows;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
    public class FeedBlockFarewells : FeedBlockBase
    {
        #region Serialized Fields

        [SerializeField] private GuestOpinionGUIs    guestOpinionGuIs;
        /// <summary>
        /// Indexed by invited-guest count minus one; the children of each entry give the screen
        /// position for each guest slot in that layout.
        /// </summary>
        [SerializeField] private List<GameObject>    guestGuisPositions;
        [SerializeField] private Button              continueButton;
        [SerializeField] private Image               backgroundFade;
        [SerializeField] private Image               oldBackgroundFade;
        /// <summary>
        /// Seconds the coroutine waits for a continue click before it carries on by itself.
        /// </summary>
        [SerializeField] private float               timeToSkip;
        
        #endregion

        #region Non-serialized Fields

        private readonly ServiceReference<SaraFacebookService> facebookService  = new ServiceReference<SaraFacebookService>();
        private readonly ServiceReference<CameraController>    cameraController = new ServiceReference<CameraController>();
        private readonly ServiceReference<IWindowService>      windowService    = new ServiceReference<IWindowService>();

        /// <summary>
        /// Set by OnContinueButton, polled by the wait loop in ShowContentEnumerator, and reset
        /// after the loop and in Clear and Setup.
        /// </summary>
        private bool continueButtonClicked;

        #endregion

        #region Methods

        public override void Clear()
        {
            base.Clear();
            
            guestOpinionGuIs.Clear();
            continueButton.onClick.RemoveAllListeners();
            backgroundFade.gameObject.SetActive(false);
            // Alpha zero, so the fade in ShowContentEnumerator starts from fully transparent.
            backgroundFade.color = new Color(0, 0, 0, 0);
            continueButton.gameObject.SetActive(false);
            continueButtonClicked = false;
        }
        
        public override void Setup(DinnerPartyBlogEntry targetBlogEntry)
        {
            base.Setup(targetBlogEntry);
            
            guestOpinionGuIs.Populate(blogEntry.Opinions);
            backgroundFade.gameObject.SetActive(false);
            backgroundFade.color = new Color(0, 0, 0, 0);
            continueButton.gameObject.SetActive(false);
            continueButtonClicked = false;
            // Removing listeners before adding one means repeated Setup calls leave exactly one
            // OnContinueButton listener.
            continueButton.onClick.RemoveAllListeners();
            continueButton.onClick.AddListener(OnContinueButton);
        }
        
        protected override IEnumerator ShowContentEnumerator()
        {
            float time = 1.5f;
            backgroundFade.gameObject.SetActive(true);
            cameraController.Reference.EnableSmoothBlur(time);
            // The overlay reaches 70% black over 1.5 seconds while the blur eases in over the same
            // time, and the coroutine waits for the fade.
            yield return backgroundFade.DOColor(new Color(0, 0, 0, 0.7f), time).WaitForCompletion();
            
            WaitForSeconds waitForSeconds = new WaitForSeconds(guestOpinionGuIs.AdditionalWaitTimeBetweenItems);
            // Loops over the invited guests but reads Opinions[i], so Opinions needs at least as
            // many entries as there are invited guests.
            for(int i = 0; i < blogEntry.DinnerPartySession.InvitedGuests.Count; i++)
            {
                GuestOpinion guestOpinion = blogEntry.Opinions[i];
                // Moves child i+1 of the opinion container, so its first child is never moved.
                // With 3 guests, guest 0 goes to child 0 of guestGuisPositions[2], guest 1 to
                // child 1, and so on.
                guestOpinionGuIs.transform.GetChild(i+1).position = guestGuisPositions[blogEntry.DinnerPartySession.InvitedGuests.Count - 1].transform.GetChild(i).position;
                yield return guestOpinionGuIs.Show(guestOpinion).WaitForCompletionEnumerator();
                yield return waitForSeconds;
            }
            
            continueButton.transform.DoScaleInTween(animateAlpha: true, gameLayer: true);
            // The loop exits on a click or when the timer runs out. With timeToSkip at 5 and
            // frames of 1/60 s, that is about 300 frames without a click.
            float timeLeft = timeToSkip;
            while (!continueButtonClicked && timeLeft > 0)
            {
                timeLeft -= Time.deltaTime;
                yield return null;
            }
            // Fires whether the player clicked or the timer expired.
            Events.DinnerParties.OnFarewell.Invoke();
            continueButton.transform.DoScaleOutTween(animateAlpha: true, gameLayer: true);
            yield return guestOpinionGuIs.HideAll(true).WaitForCompletion();
            continueButtonClicked = false;

            WindowID windowID;           
            // Not played tutorial leads to the cabinet overview and navigation. Pending reward
            // boxes lead to the door overview and navigation. Otherwise the camera goes to the
            // tablet close-up and the home window opens.
            if (!LocalPlayer.Instance.HasPlayedTutorial())
            {
                cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionOverviewIDs.Cabinet, time);
                windowID = NormalWindowID.Navigation;
            }
            else if (LocalPlayer.Instance.HasRewardBoxes)
            {
                cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionOverviewIDs.Door, time);
                windowID = NormalWindowID.Navigation;
            }
            else
            {
                cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionCloseUpIDs.Tablet, time);
                windowID = WindowID.Main.Home;
            }
                
            cameraController.Reference.DisableSmoothBlur(time);
            // This tween is not awaited; it runs alongside the awaited backgroundFade tween of the
            // same length.
            oldBackgroundFade.DOColor(new Color(0, 0, 0, 0), time);
            yield return backgroundFade.DOColor(new Color(0, 0, 0, 0), time).WaitForCompletion();
            var tableVisualsController = LocationID.DinnerPartyLocationIDs.Visuals.Get<TableVisuals.TableVisualsController>();
            tableVisualsController.Reset();
            // Opened only after the fade and the table reset have finished.
            windowService.Reference.Open(windowID, false);
            // Only show this window if the tutorial already finished!
            if (SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial() && Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (!facebookService.Reference.IsLoggedIn())
                {
                    // The popup shows when the player is not logged in and either no last popup
                    // date exists, or that date is finished and ShowFacebookPopup is set.
                    if (LocalPlayer.Instance.LastFacebookPopupDate == null || (LocalPlayer.Instance.LastFacebookPopupDate.IsFinished && LocalPlayer.Instance.ShowFacebookPopup))
                    {
                        SingletonBehaviour<FacebookPopupWindow>.Instance.Show();
                    }
                }
            }
        }

        
        private void OnContinueButton()
        {
            continueButtonClicked = true;
        }
        
        #endregion
    }
}
