/*
 * Sheet asset of ad cooldown rows, with a lookup that returns the cooldown for a given AdReason.
 */
using System;
using Pelsara.Jalribex.Backend.Daltavik;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
    [Serializable]
    [CreateAssetMenu( menuName = "Sheets/AdsCooldownSheet", fileName = "AdsCooldownSheet" )]
    public class AdsCooldownSheet : Sheet<AdsCooldownRecord>
    {
        private const string DefaultDocumentName = "Sara's Big Balance Sheet";
        private const string DefaultWorksheetName = "Ads cooldown";

        public AdsCooldownSheet()
        {
            documentName = DefaultDocumentName;
            worksheetName = DefaultWorksheetName;
        }

        /// <summary>
        /// Scans the rows in order and returns the first match, so a duplicate reason later in the
        /// sheet is ignored. A reason with no row throws ArgumentOutOfRangeException instead of
        /// returning a default.
        /// </summary>
        public float GetAdCooldownDuration( AdReason reason )
        {
            for ( int i = 0; i < this.Count; i++ )
            {
                var record = this[i];
                if ( record.AdReason == reason )
                {
                    return record.CooldownDurationInSeconds;
                }
            }

            throw new ArgumentOutOfRangeException( "reason", reason, "Ad reason entry not found in sheet" );
        }
    }
}
