/*
 * Runs the tutorial stage that follows Step9Tutorial. It plays two scripted dialogs, opens the
 * player's reward boxes after filling the first with tutorial contents, then shows the tutorial
 * outro window and readies the kitchen for play. RegisterHooks ties the start to Step9Tutorial's
 * OnComplete event. PlayEnumerator is a coroutine that moves on only when each dialog finishes and
 * each window reaches the shown or hidden state it waits for. After the outro closes, it starts
 * the party timer, locks kitchen visuals, resets table visuals and fades the highlight overlay
 * out.
 */
namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    using Dialog;
    using General;
    using Pelsara.Framework.Core.ServiceLocator;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Jalribex.Gameplay.DinnerParty;
    using Pelsara.Jalribex.PlayerData;
    using System;
    using System.Collections;
    using Pelsara.Jalribex.Tutorial.Highlight;
    using UnityEngine;
    using UnityEngine.Serialization;
    using UnityEngine.UI;

    /// <summary>
    /// The tutorial that hands out the first reward box and shows the tutorial outro.
    /// </summary>
    [Serializable]
    public class Step10Tutorial : Tutorial
    {
        #region Fields 

        /// <summary>
        /// FormerlySerializedAs lets Unity load a value that was saved under the field name
        /// step8Tutorial into this field.
        /// </summary>
        [SerializeField, FormerlySerializedAs("step8Tutorial")]
        private Step9Tutorial step9Tutorial;
        [SerializeField]
        private SaraDialog saraDialog2;
        [SerializeField]
        private SaraDialog saraDialog3;

        private ServiceReference<Backend.Facebook.SaraFacebookService> facebookService;
        private ServiceReference<Pelsara.Jalribex.Camera.CameraController> cameraController;
        private ServiceReference<IWindowService> windowService;

        #endregion

        #region Properties 

        public override TutorialID ID
        {
            get { return TutorialID.Step10; }
        }

        #endregion

        #region IEnumerable methods 

        protected override void RegisterHooks()
        {
            // Play is invoked when Step9Tutorial raises OnComplete; this is the only trigger
            // registered here.
            step9Tutorial.OnComplete += this.Play;
        }

        protected override IEnumerator PlayEnumerator()
        {
            // Floating notifications and auto slide-open on the phone are turned off for the
            // length of this dialog and switched back on right after it.
            SingletonBehaviour<UI.Phone.PhoneGUI>.Instance.Show(false);
            SingletonBehaviour<UI.Phone.PhoneGUI>.Instance.Hide(false);
            SingletonBehaviour<UI.Phone.PhoneGUI>.Instance.SetAutoSlideOpen(false);
            SingletonBehaviour<UI.Phone.PhoneGUI>.Instance.ShowFloatingNotifications(false);
            yield return saraDialog2.PlayDialogEnumerator(base.OnShowText);
            SingletonBehaviour<UI.Phone.PhoneGUI>.Instance.Hide(false);
            SingletonBehaviour<UI.Phone.PhoneGUI>.Instance.SetAutoSlideOpen(true);
            SingletonBehaviour<UI.Phone.PhoneGUI>.Instance.ShowFloatingNotifications(true);

            // With no reward boxes, the reward window and its tracking call are skipped, so Track
            // runs once for the outro instead of twice.
            if (LocalPlayer.Instance.RewardBoxes.Length > 0)
            {
                var rewardBox = LocalPlayer.Instance.RewardBoxes[0];
                rewardBox.ReplaceWithTutorialContents();
                // The rewards window receives every box, but only the box at index 0 had its
                // contents replaced.
                Pelsara.Jalribex.UI.Tablet.Rewards.RewardTabletWindow.OpenRewards(LocalPlayer.Instance.RewardBoxes);
                this.tutorialEventTracker.Track();
                yield return WindowID.Main.Reward.GetWindow().WaitForHidden();
            }
            yield return saraDialog3.PlayDialogEnumerator(base.OnShowText);

            yield return WindowID.Main.TutorialOutro.GetWindow().Open().WaitForShown();

            TutorialOutroWindow outro = this.windowService.Reference.GetWindow<TutorialOutroWindow>();
            outro.ShowOutro();
            this.tutorialEventTracker.Track();

            yield return WindowID.Main.TutorialOutro.GetWindow().WaitForHidden();

            // The party timer is replaced with a PersistentTimer of zero duration that is created
            // in the Running state.
            LocalPlayer.Instance.SetPartyTimer(new Timers.PersistentTimer(TimeSpan.Zero, Timers.InitialTimerState.Running));
            LocalPlayer.Instance.Locks.LockKitchenVisuals();

            Step1Tutorial.ResetTableVisuals();

            // Fades the overlay to fully transparent black over 1.2 seconds, waits one more
            // second, then hides the highlight system.
            yield return HighlightSystem.Instance.Fade(new Color(0f, 0f, 0f, 0f), 1.2f);
            yield return new WaitForSeconds(1f);
            HighlightSystem.Instance.Hide();
        }

        #endregion
    }
}
