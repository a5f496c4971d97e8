/*
 * A dictionary-driven list of guest opinion views, based on AnimatedItemDictionaryGUI, that adds
 * an Inspector-set extra delay between items, one second by default, exposed read-only.
 */
using UnityEngine;

using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Generic;

namespace Pelsara.Jalribex.UI.Tablet
{
    public class GuestOpinionGUIs : AnimatedItemDictionaryGUI<GuestOpinion,GuestOpinionGUI>
    {
        [SerializeField]
        float additionalWaitTimeBetweenItems = 1f;

        public float AdditionalWaitTimeBetweenItems
        {
            get
            {
                return additionalWaitTimeBetweenItems;
            }
        }
    }
}
