/*
 * A countable objective that advances by one for each seasoning sent. It hooks the social
 * seasoning event in RegisterEvents, unhooks it in UnregisterEvents, and shows requiredCount in
 * its description.
 */
using Pelsara.Framework.Utilities;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    /// <summary>
    /// The objective for sending a seasoning
    /// </summary>
    public class SendSeasoningObjective : CountableObjective
    {
        public override string Description { get { return string.Format ("Send {0} seasonings", requiredCount);} }
        public override ObjectiveType Type { get { return ObjectiveType.SendSeasoning; } }

        protected override void GenerateContent()
        {
        }

        protected override void RegisterEvents()
        {
            Events.Social.Seasoning.OnSent += OnSentSeasoning;
        }

        protected override void UnregisterEvents()
        {
            Events.Social.Seasoning.OnSent -= OnSentSeasoning;
        }

        /// <summary>
        /// The seasoning argument is ignored, so every seasoning sent counts as one whatever its
        /// kind.
        /// </summary>
        private void OnSentSeasoning(Pelsara.Jalribex.PlayerData.Seasoning.Seasoning seasoning)
        {
            Obtain(1);
        }
    }
}
