/*
 * Holds serialized, inspector-editable float ranges for the dinner party cooldown (default 240 to
 * 240) and guest availability (default 120 to 180), exposed read-only.
 */
using Pelsara.Jalribex.General;
using System;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
    [Serializable]
    public class DinnerPartyConfig
    {
        [SerializeField] private FloatRange coolDownDuration = new FloatRange(240f, 240f);
        [SerializeField] private FloatRange guestAvailableDuration = new FloatRange(120f, 180f);

        public FloatRange CoolDownDuration => coolDownDuration;
        public FloatRange GuestAvailableDuration => guestAvailableDuration;
    }
}
