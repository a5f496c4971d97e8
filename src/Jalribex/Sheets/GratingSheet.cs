/*
 * Defines one grating minigame row, made of a time-based score settings block plus a minigame ID
 * column, and the GratingSheet asset that holds those rows under the worksheet name set in its
 * constructor.
 */
using UnityEngine;
using UnityQuickSheet;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	public partial class GratingRecord{
		[SerializeField]
		private TimeBasedScoreSettings timeBasedScoreSettings;
		[SerializeField]
		[Column(Name = "Minigame ID")]
		private string minigameID;
		public TimeBasedScoreSettings TimeBasedScoreSettings { get { return timeBasedScoreSettings; } }
		public string MinigameID { get { return minigameID; } }
	}

	[System.Serializable]
	[CreateAssetMenu(menuName="Sheets/GratingSheet", fileName = "GratingSheet")]
	public partial class GratingSheet : Sheet<GratingRecord>{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "Grating";
		public GratingSheet(){
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
