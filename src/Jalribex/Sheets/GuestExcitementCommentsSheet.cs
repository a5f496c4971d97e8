/*
 * Defines a row holding a single localization key and the sheet asset that collects those rows.
 * The constructor sets the default document and the GuestExcitementComments worksheet, so the
 * sheet is a list of keys, one per row.
 */
using UnityEngine;
using UnityQuickSheet;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	public partial class GuestExcitementCommentsRecord{
		[SerializeField]
		[Column(Name = "LocalizationKey")]
		private string localizationKey;
		public string LocalizationKey { get { return localizationKey; } }
	}

	[System.Serializable]
	[CreateAssetMenu(menuName="Sheets/GuestExcitementCommentsSheet", fileName = "GuestExcitementCommentsSheet")]
	public partial class GuestExcitementCommentsSheet : Sheet<GuestExcitementCommentsRecord>{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "GuestExcitementComments";
		public GuestExcitementCommentsSheet(){
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
