/*
 * Pairs a passive timer type, stored as a plain string, with an integer duration in each row. It
 * also defines the sheet asset that holds the rows, with default document and worksheet names set
 * in its constructor.
 */
using UnityEngine;
using UnityQuickSheet;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	public partial class PassiveTimerTypeRecord{
		[SerializeField]
		[Column(Name = "PassiveTimerType")]
		private string passiveTimerType;
		[SerializeField]
		[Column(Name = "Duration")]
		private int duration;
		public string PassiveTimerType { get { return passiveTimerType; } }
		public int Duration { get { return duration; } }
	}

	[System.Serializable]
	[CreateAssetMenu(menuName="Sheets/PassiveTimerTypeSheet", fileName = "PassiveTimerTypeSheet")]
	public partial class PassiveTimerTypeSheet : Sheet<PassiveTimerTypeRecord>{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "PassiveTimerType";
		public PassiveTimerTypeSheet(){
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
