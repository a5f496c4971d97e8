/*
 * A countable objective that advances by one for each gift box sent. It subscribes to the sent
 * event in RegisterEvents, drops the handler in UnregisterEvents, and shows requiredCount in its
 * description.
 */
using Pelsara.Framework.Utilities;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    /// <summary>
    /// The objective for sending a gift box
    /// </summary>
    public class SendGiftBoxObjective : CountableObjective
    {
        public override string Description { get { return string.Format ("Gift a friend {0} times", requiredCount);} }
        public override ObjectiveType Type { get { return ObjectiveType.SendGiftBox; } }

        /// <summary>
        /// Left empty, so this objective has no randomized content.
        /// </summary>
        protected override void GenerateContent()
        {
        }

        protected override void RegisterEvents()
        {
            Events.Social.GiftBoxes.OnSent += OnGiftBoxSent;
        }

        protected override void UnregisterEvents()
        {
            Events.Social.GiftBoxes.OnSent -= OnGiftBoxSent;
        }

        private void OnGiftBoxSent()
        {
            Obtain(1);
        }
    }
}
