/*
 * Defines the straining-minigame row, which holds time-based score settings, a minigame ID and an
 * action sensitivity. It also defines the sheet asset that reads those rows from the Straining
 * worksheet by default.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets {

    [Serializable]
    public class StrainingRecord {

        /// <summary>
        /// Star deadlines come from calling CreateWithDuration on this instance, not straight from
        /// the sheet columns.
        /// </summary>
        [SerializeField]
        TimeBasedScoreSettings timeBasedScoreSettings;
        
        [SerializeField]
        [Column(Name = "Minigame ID")]
        string minigameID;

        [SerializeField]
        [Column(Name = "Action Sensitivity")]
        float actionSensitivity;

        public StrainingRecord() { }

        public TimeBasedScoreSettings TimeBasedScoreSettings {
            get { return timeBasedScoreSettings; }
        }

        public string MinigameID {
            get { return minigameID; }
        }

        public float ActionSensitivity {
            get { return actionSensitivity; }
        }
    }

    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/StrainingSheet", fileName = "StrainingSheet")]
    public class StrainingSheet : Sheet<StrainingRecord> {

        const string DefaultDocumentName = "Sara's Big Balance Sheet";
        const string DefaultWorksheetName = "Straining";

        /// <summary>
        /// Presets the inherited document and worksheet names for each newly created asset.
        /// </summary>
        public StrainingSheet() {
            this.documentName = DefaultDocumentName;
            this.worksheetName = DefaultWorksheetName;
        }
    }
}
