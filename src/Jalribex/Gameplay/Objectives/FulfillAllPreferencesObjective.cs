/*
 * Completes in one go when a dinner party with exactly the configured number of guests ends with
 * every guest's preference fulfilled. The guest count comes from the settings amount.
 */
using Pelsara.Jalribex.Gameplay.DinnerParty;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class FulfillAllPreferencesObjective : SingleObjective
    {
        [SerializeField]
        private int guestCount;
        public override string Description
        {
            get
            {
                return string.Format("Fulfill everybody's preference at a {0} person dinner party", guestCount);
            }
        }
        public override ObjectiveType Type
        {
            get { return ObjectiveType.FulfillAllPreferences; }
        }
        protected override void GenerateContent()
        {
        }
        protected override void ReadSettings(Sheets.ObjectiveSettings settings)
        {
            guestCount = settings.Amount;
        }
        protected override void RegisterEvents()
        {
            Events.DinnerParties.OnCompleted += OnDinnerPartyCompleted;
        }
        protected override void UnregisterEvents()
        {
            Events.DinnerParties.OnCompleted -= OnDinnerPartyCompleted;
        }
        private void OnDinnerPartyCompleted(DinnerPartySession session)
        {
            // Parties of any other size are ignored, even if all their preferences were met.
            if (session.InvitedGuests.Count != guestCount) return;
            // Example with guestCount 4: a 4-guest party with 3 fulfilled does not complete, while
            // one with 4 fulfilled does.
            if (session.PreferencesFulfilledCount == guestCount)
            {
                Complete();
            }
        }
    }
}
