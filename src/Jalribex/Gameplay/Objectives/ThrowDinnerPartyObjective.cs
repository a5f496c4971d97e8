/*
 * A countable objective that advances by one for each completed dinner party. The handler is
 * attached in RegisterEvents and detached in UnregisterEvents, and the description shows
 * RequiredCount.
 */
using Pelsara.Framework.Utilities;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    /// <summary>
    /// The objective of throwing dinner parties
    /// </summary>
    public class ThrowDinnerPartyObjective : CountableObjective
    {
        public override ObjectiveType Type { get { return ObjectiveType.ThrowDinnerParty; } }

        protected override void GenerateContent()
        {
        }

        public override string Description { get { return string.Format ("Throw {0} dinner parties", RequiredCount); } }

        protected override void RegisterEvents()
        {
            Events.DinnerParties.OnCompleted += OnDinnerPartyCompleted;
        }

        protected override void UnregisterEvents()
        {
            Events.DinnerParties.OnCompleted -= OnDinnerPartyCompleted;
        }

        /// <summary>
        /// The finished session isn't inspected, so every completed dinner party adds exactly one.
        /// </summary>
        private void OnDinnerPartyCompleted (DinnerPartySession session)
        {
            Obtain(1);
        }
    }
}
