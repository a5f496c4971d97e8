/*
 * Defines the whisking-minigame row, which holds time-based score settings, a minigame ID and a
 * sensitivity. It also defines the sheet asset that reads those rows from the Whisking worksheet
 * by default.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets {

    [Serializable]
    public class WhiskingRecord {

        /// <summary>
        /// Scoring deadlines are derived from this instance through CreateWithDuration, not read
        /// directly from the sheet.
        /// </summary>
        [SerializeField]
        TimeBasedScoreSettings timeBasedScoreSettings;
        
        [SerializeField]
        [Column(Name = "Minigame ID")]
        string minigameID;

        [SerializeField]
        [Column(Name = "Sensitivity")]
        float sensitivity;

        public WhiskingRecord() { }

        public TimeBasedScoreSettings TimeBasedScoreSettings {
            get { return timeBasedScoreSettings; }
        }

        public string MinigameID {
            get { return minigameID; }
        }

        public float Sensitivity {
            get { return sensitivity; }
        }
    }

    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/WhiskingSheet", fileName = "WhiskingSheet")]
    public class WhiskingSheet : Sheet<WhiskingRecord> {

        const string DefaultDocumentName = "Sara's Big Balance Sheet";
        const string DefaultWorksheetName = "Whisking";

        /// <summary>
        /// Presets the inherited document and worksheet names for each newly created asset.
        /// </summary>
        public WhiskingSheet() {
            this.documentName = DefaultDocumentName;
            this.worksheetName = DefaultWorksheetName;
        }
    }
}
