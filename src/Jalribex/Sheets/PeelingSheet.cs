/*
 * Defines one peeling minigame row and the PeelingSheet asset that stores such rows. Besides the
 * nested ScoreSettings block and the minigame ID, a row sets the desired action count, how long an
 * arrow lasts and an error margin in degrees. The constructor assigns default document and
 * worksheet names.
 */
using UnityEngine;
using UnityQuickSheet;
namespace Pelsara.Jalribex.Sheets
{
	[System.Serializable]
	public partial class PeelingRecord
	{
		/// <summary>
		/// A nested settings object with no Column attribute.
		/// </summary>
		[SerializeField]
		private ScoreSettings scoreSettings;
		[SerializeField]
		[Column(Name = "Minigame ID")]
		private string minigameID;
		[SerializeField]
		[Column(Name = "Desired Action Count")]
		private int desiredActionCount;
		[SerializeField]
		[Column(Name = "Arrow Duration")]
		private float arrowDuration;
		[SerializeField]
		[Column(Name = "Degrees Error Margin")]
		private float degreesErrorMargin;
		public ScoreSettings ScoreSettings { get { return scoreSettings; } }
		public string MinigameID { get { return minigameID; } }
		public int DesiredActionCount { get { return desiredActionCount; } }
		public float ArrowDuration { get { return arrowDuration; } }
		public float DegreesErrorMargin { get { return degreesErrorMargin; } }
	}

	[System.Serializable]
	[CreateAssetMenu(menuName = "Sheets/PeelingSheet", fileName = "PeelingSheet")]
	public partial class PeelingSheet : Sheet<PeelingRecord>
	{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "Peeling";
		public PeelingSheet()
		{
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
