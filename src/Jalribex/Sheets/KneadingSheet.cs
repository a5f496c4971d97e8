/*
 * Holds the settings for one kneading minigame row: a nested ScoreSettings block, the minigame ID,
 * the tap interval and tap indicator duration as floats, and the required action count as an
 * integer. KneadingSheet is the asset type that stores these rows, with default document and
 * worksheet names assigned in its constructor.
 */
using UnityEngine;
using UnityQuickSheet;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	public partial class KneadingRecord{
		/// <summary>
		/// A nested settings object with no Column attribute of its own.
		/// </summary>
		[SerializeField]
		private ScoreSettings scoreSettings;
		[SerializeField]
		[Column(Name = "Minigame ID")]
		private string minigameID;
		[SerializeField]
		[Column(Name = "Tap Interval")]
		private float tapInterval;
		[SerializeField]
		[Column(Name = "Tap Indicator Duration")]
		private float tapIndicatorDuration;
		[SerializeField]
		[Column(Name = "Actions Req")]
		private int actionsReq;
		public ScoreSettings ScoreSettings { get { return scoreSettings; } }
		public string MinigameID { get { return minigameID; } }
		public float TapInterval { get { return tapInterval; } }
		public float TapIndicatorDuration { get { return tapIndicatorDuration; } }
		public int ActionsReq { get { return actionsReq; } }
	}

	[System.Serializable]
	[CreateAssetMenu(menuName="Sheets/KneadingSheet", fileName = "KneadingSheet")]
	public partial class KneadingSheet : Sheet<KneadingRecord>{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "Kneading";
		public KneadingSheet(){
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
