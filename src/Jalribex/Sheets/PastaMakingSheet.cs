/*
 * Defines one pasta making minigame row, made of a time-based score settings block, a minigame ID
 * and a float sensitivity value. It also defines the sheet asset that stores these rows under
 * default document and worksheet names set in its constructor.
 */
using UnityEngine;
using UnityQuickSheet;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	public partial class PastaMakingRecord{
		/// <summary>
		/// A nested settings object without a Column attribute.
		/// </summary>
		[SerializeField]
		private TimeBasedScoreSettings timeBasedScoreSettings;
		[SerializeField]
		[Column(Name = "Minigame ID")]
		private string minigameID;
		[SerializeField]
		[Column(Name = "Sensitivity")]
		private float sensitivity;
		public TimeBasedScoreSettings TimeBasedScoreSettings { get { return timeBasedScoreSettings; } }
		public string MinigameID { get { return minigameID; } }
		public float Sensitivity { get { return sensitivity; } }
	}

	[System.Serializable]
	[CreateAssetMenu(menuName="Sheets/PastaMakingSheet", fileName = "PastaMakingSheet")]
	public partial class PastaMakingSheet : Sheet<PastaMakingRecord>{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "PastaMaking";
		public PastaMakingSheet(){
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
