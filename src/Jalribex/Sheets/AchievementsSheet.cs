/*
 * Sheet asset of AchievementsRecord rows; the constructor presets the base documentName and
 * worksheetName, so a new asset points at the Achievements worksheet.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
    [Serializable]
    [CreateAssetMenu( menuName = "Sheets/AchievementsSheet", fileName = "AchievementsSheet" )]
    public class AchievementsSheet : Sheet<AchievementsRecord>
    {
        private const string DefaultDocumentName = "Sara's Big Balance Sheet";
        private const string DefaultWorksheetName = "Achievements";

        public AchievementsSheet()
        {
            documentName = DefaultDocumentName;
            worksheetName = DefaultWorksheetName;
        }
    }
}
