/*
 * Plays a single review dialog after a dinner party is completed, but only once Step11 has been
 * played. RegisterHooks subscribes to the global dinner party completion event. The handler checks
 * TutorialSystem for Step11. If Step11 is found, it plays this tutorial and unsubscribes so later
 * parties do not trigger it again; if not, it stays subscribed and checks again on the next
 * completed party.
 */
namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    using Dialog;
    using Gameplay.DinnerParty;
    using General;
    using Pelsara.Framework.Core.ServiceLocator;
    using Pelsara.Framework.UserInterface;
    using Pelsara.Jalribex.Backend.Facebook;
    using System;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.Serialization;

    /// <summary>
    /// The dinner party review phase tutorial.
    /// </summary>
    [Serializable]
    public class Step12Tutorial : Tutorial
    {
        #region Fields 

        [SerializeField, FormerlySerializedAs("step10Tutorial")]
        private Step11Tutorial step11Tutorial;
        [SerializeField]
        private SaraDialog saraDialog;

        ServiceReference<SaraFacebookService> facebookService;
        private ServiceReference<IWindowService> windowService;

        #endregion

        #region Properties 

        public override TutorialID ID
        {
            get { return TutorialID.Step12; }
        }

        #endregion

        #region Methods 

        protected override void RegisterHooks()
        {
            // The trigger is any completed dinner party rather than Step11's OnComplete event, so
            // this tutorial waits for the party the player set up in Step11 to finish.
            Events.DinnerParties.OnCompleted += this.OnDinnerPartyCompleted;
        }

        private void OnDinnerPartyCompleted(global::Pelsara.Jalribex.Gameplay.DinnerParty.DinnerPartySession session)
        {
            // A party completed before Step11 has played is ignored, and the handler stays
            // registered.
            if(SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial(TutorialID.Step11))
            {
                this.Play();
                // Unsubscribing after Play means only the first qualifying party starts this
                // tutorial.
                Events.DinnerParties.OnCompleted -= this.OnDinnerPartyCompleted;
            }
        }

        #endregion

        #region IEnumerable methods 

        protected override IEnumerator PlayEnumerator()
        {
            yield return this.saraDialog.PlayDialogEnumerator(base.OnShowText);
            yield break;
        }

        #endregion
    }
}
