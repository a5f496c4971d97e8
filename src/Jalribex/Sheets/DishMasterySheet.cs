/*
 * Sheet asset of DishMasteryRecord rows; the constructor presets document and worksheet names so a
 * new asset targets the Dish Mastery worksheet.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
    [Serializable]
    [CreateAssetMenu( menuName = "Sheets/DishMasterySheet", fileName = "DishMasterySheet" )]
    public class DishMasterySheet : Sheet<DishMasteryRecord>
    {
        private const string DefaultDocumentName = "Sara's Big Balance Sheet";
        private const string DefaultWorksheetName = "Dish Mastery";

        public DishMasterySheet()
        {
            documentName = DefaultDocumentName;
            worksheetName = DefaultWorksheetName;
        }
    }
}
