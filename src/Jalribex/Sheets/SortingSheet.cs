/*
 * Defines the sorting-minigame row, which pairs time-based score settings with a minigame ID and a
 * help time. It also defines the sheet asset that loads those rows from the Sorting worksheet by
 * default.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets {

    [Serializable]
    public class SortingRecord {
        
        /// <summary>
        /// The duration values of this nested instance stay zero until CreateWithDuration builds a
        /// derived copy from it.
        /// </summary>
        [SerializeField]
        TimeBasedScoreSettings timeBasedScoreSettings;

        [SerializeField]
        [Column(Name = "Minigame ID")]
        string minigameID;

        [SerializeField]
        [Column(Name = "Help Time")]
        float helpTime;

        public SortingRecord() { }

        public TimeBasedScoreSettings TimeBasedScoreSettings {
            get { return timeBasedScoreSettings; }
        }

        public string MinigameID {
            get { return minigameID; }
        }

        public float HelpTime {
            get { return helpTime; }
        }
    }

    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/SortingSheet", fileName = "SortingSheet")]
    public class SortingSheet : Sheet<SortingRecord> {

        const string DefaultDocumentName = "Sara's Big Balance Sheet";
        const string DefaultWorksheetName = "Sorting";

        /// <summary>
        /// Presets the inherited document and worksheet names for each newly created asset.
        /// </summary>
        public SortingSheet() {
            this.documentName = DefaultDocumentName;
            this.worksheetName = DefaultWorksheetName;
        }
    }
}
