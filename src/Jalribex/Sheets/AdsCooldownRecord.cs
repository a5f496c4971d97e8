/*
 * One row that maps an AdReason to a cooldown length in seconds, filled from the columns named in
 * its attributes and exposed read-only.
 */
using System;
using Pelsara.Jalribex.Backend.Daltavik;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
    [Serializable]
    public class AdsCooldownRecord
    {
        [SerializeField]
        [Column( Name = "Ad Reason" )]
        private AdReason adReason;

        [SerializeField]
        [Column( Name = "Cooldown duration in seconds" )]
        private float cooldownDurationInSeconds;

        public AdReason AdReason
        {
            get { return adReason; }
        }

        public float CooldownDurationInSeconds
        {
            get { return cooldownDurationInSeconds; }
        }
    }
}
