/*
 * Defines the wrapping-minigame row and the sheet asset that loads such rows from the Wrapping
 * worksheet by default. The row combines nested score settings with a minigame ID, a desired
 * action count, an arrow duration and an angular error margin, each exposed read-only.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets {

    [Serializable]
    public class WrappingRecord {

        /// <summary>
        /// This field has no Column attribute of its own, but it is serialized along with the
        /// record.
        /// </summary>
        [SerializeField]
        ScoreSettings scoreSettings;

        [SerializeField]
        [Column(Name = "Minigame ID")]
        string minigameID;

        [SerializeField]
        [Column(Name = "Desired Action Count")]
        int desiredActionCount;

        [SerializeField]
        [Column(Name = "Arrow Duration")]
        float arrowDuration;

        /// <summary>
        /// The margin is stored as a plain float in degrees, as the column name says, and the
        /// record does no range check on it.
        /// </summary>
        [SerializeField]
        [Column(Name = "Degrees Error Margin")]
        float degreesErrorMargin;

        public WrappingRecord() { }

        public ScoreSettings ScoreSettings {
            get { return scoreSettings; }
        }

        public string MinigameID {
            get { return minigameID; }
        }

        public int DesiredActionCount {
            get { return desiredActionCount; }
        }

        public float ArrowDuration {
            get { return arrowDuration; }
        }

        public float DegreesErrorMargin {
            get { return degreesErrorMargin; }
        }
    }

    /// <summary>
    /// The attribute adds a Sheets/WrappingSheet entry to Unity's asset creation menu, with
    /// WrappingSheet as the default file name.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/WrappingSheet", fileName = "WrappingSheet")]
    public class WrappingSheet : Sheet<WrappingRecord> {

        const string DefaultDocumentName = "Sara's Big Balance Sheet";
        const string DefaultWorksheetName = "Wrapping";

        /// <summary>
        /// Presets the inherited document and worksheet names for each newly created asset.
        /// </summary>
        public WrappingSheet() {
            this.documentName = DefaultDocumentName;
            this.worksheetName = DefaultWorksheetName;
        }
    }
}
