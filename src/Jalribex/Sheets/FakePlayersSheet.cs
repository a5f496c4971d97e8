/*
 * Sheet asset of FakePlayersRecord rows; its constructor presets the base document and worksheet
 * names so a new asset targets the Fake Players worksheet.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
	[Serializable]
	[CreateAssetMenu( menuName = "Sheets/FakePlayersSheet", fileName = "FakePlayersSheet" )]
	public class FakePlayersSheet : Sheet<FakePlayersRecord>
	{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "Fake Players";

		public FakePlayersSheet()
		{
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
