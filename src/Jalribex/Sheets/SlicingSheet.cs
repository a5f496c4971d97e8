/*
 * Defines one row of slicing-minigame tuning and the asset that holds those rows. SlicingRecord
 * exposes each serialized column through a read-only property. SlicingSheet only supplies the
 * default spreadsheet document and worksheet names that its base Sheet type reads from.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets {

    [Serializable]
    public class SlicingRecord {

        /// <summary>
        /// Unlike the fields below, this field has no Column attribute of its own, but it is still
        /// serialized with the record.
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
        [Column(Name = "Width Frequency")]
        float widthFrequency;

        /// <summary>
        /// Both width fractions are read as plain floats, and the record applies no range or
        /// ordering check to them.
        /// </summary>
        [SerializeField]
        [Column(Name = "Width Perfect Fraction")]
        float widthPerfectFraction;

        [SerializeField]
        [Column(Name = "Width Great Fraction")]
        float widthGreatFraction;

        public SlicingRecord() { }

        public ScoreSettings ScoreSettings {
            get { return scoreSettings; }
        }

        public string MinigameID {
            get { return minigameID; }
        }

        public int DesiredActionCount {
            get { return desiredActionCount; }
        }

        public float WidthFrequency {
            get { return widthFrequency; }
        }

        public float WidthPerfectFraction {
            get { return widthPerfectFraction; }
        }

        public float WidthGreatFraction {
            get { return widthGreatFraction; }
        }
    }

    /// <summary>
    /// The attribute adds a Sheets/SlicingSheet entry to Unity's asset creation menu, with
    /// SlicingSheet as the default file name.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/SlicingSheet", fileName = "SlicingSheet")]
    public class SlicingSheet : Sheet<SlicingRecord> {

        const string DefaultDocumentName = "Sara's Big Balance Sheet";
        const string DefaultWorksheetName = "Slicing";

        /// <summary>
        /// Setting the inherited names in the constructor gives every new asset the same source
        /// document and the Slicing worksheet.
        /// </summary>
        public SlicingSheet() {
            this.documentName = DefaultDocumentName;
            this.worksheetName = DefaultWorksheetName;
        }
    }
}
