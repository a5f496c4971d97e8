/*
 * Counts fulfilled guest food preferences summed over finished dinner parties. Each party's
 * fulfilled count is added in a single Obtain call against the required amount from settings.
 */
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class FulfillFoodPreferencesObjective : CountableObjective
    {
        public override ObjectiveType Type
        {
            get
            {
                return ObjectiveType.FulfillFoodPreference;
            }
        }
        protected override void GenerateContent()
        {
        }
        public override string Description
        {
            get
            {
                return string.Format("Fullfill {0} guest food preferences", RequiredCount);
            }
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
            // Example: required 5, obtained 4, a party with 3 fulfilled adds 3 and the base clamps
            // the total to 5; a party with none makes no call.
            if (session.PreferencesFulfilledCount > 0)
            {
                Obtain(session.PreferencesFulfilledCount);
            }
        }
    }
}
