/*
 * Sheet asset of ChoppingRecord rows; its constructor presets the base document and worksheet
 * names so a new asset targets the Chopping worksheet.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
	[Serializable]
	[CreateAssetMenu( menuName = "Sheets/ChoppingSheet", fileName = "ChoppingSheet" )]
	public class ChoppingSheet : Sheet<ChoppingRecord>
	{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "Chopping";

		public ChoppingSheet()
		{
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
