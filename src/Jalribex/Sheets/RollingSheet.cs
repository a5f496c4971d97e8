using System;
using System.Linq;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets {
    /// <summary>
    /// Settings for one rolling minigame. The ScoreSettings columns are shared and come from the
    /// same row.
    /// </summary>
    [Serializable]

    public class RollingRecord {

        /// <summary>
        /// 
        /// Field Name  Type  Google Doc
        ///ScoreSettings
        /// MinigameID  string  Minigame ID
        /// ArrowDuration   float   Arrow Duration
        /// DegreesErrorMargin float Degrees Error Margin
        /// ActionsReq  int actions req
        /// </summary>
        /// 

        [SerializeField]
        private ScoreSettings scoreSettings;

        [SerializeField]
        [Column("Minigame ID")]
        private string minigameID;

        [SerializeField]
        [Column("Arrow Duration")]
        private float arrowDuration;

        /// <summary>
        /// The angular tolerance, in degrees, for the minigame's input.
        /// </summary>
        [SerializeField]
        [Column("Degrees Error Margin")]
        private float degreesErrorMargin;

        /// <summary>
        /// Bound to the "Actions Req" column, while the comment table above spells it in lowercase.
        /// </summary>
        [SerializeField]
        [Column("Actions Req")]
        private int actionsReq;

        public ScoreSettings ScoreSettings {
            get { return scoreSettings; }
        }

        public string MinigameID {
            get { return minigameID; }
        }

        public float ArrowDuration {
            get { return arrowDuration; }
        }

        public float DegreesErrorMargin {
            get { return degreesErrorMargin; }
        }

        public int ActionsReq {
            get { return actionsReq; }
        }
    }

    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/RollingSheet", fileName = "RollingSheet")]
    public class RollingSheet : Sheet<RollingRecord> {
        /// <summary>
        /// Invoke QuickSheet from the Editor Menu: Tools -> Quick Sheet to display the QuickSheetWindow
        /// </summary>
        private const string DefaultDocumentName = "Sara's Big Balance Sheet";
        private const string DefaultWorksheetName = "Rolling";

        public RollingSheet() {
            base.documentName = DefaultDocumentName;
            base.worksheetName = DefaultWorksheetName;
        }
    }
}
