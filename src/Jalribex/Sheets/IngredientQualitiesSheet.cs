/*
 * Maps each ingredient quality type to a float bonus score, one pair per row, and defines the
 * sheet asset holding those rows under its default document and worksheet names.
 */
using UnityEngine;
using UnityQuickSheet;
using Pelsara.Jalribex.PlayerData.IngredientBags;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	public partial class IngredientQualitiesRecord{
		/// <summary>
		/// Nothing here stops two rows from naming the same quality type, so any lookup by type has
		/// to decide which row wins.
		/// </summary>
		[SerializeField]
		[Column(Name = "IngredientQualityType")]
		private IngredientQualityType ingredientQualityType;
		[SerializeField]
		[Column(Name = "Bonus Score")]
		private float bonusScore;
		public IngredientQualityType IngredientQualityType { get { return ingredientQualityType; } }
		public float BonusScore { get { return bonusScore; } }
	}

	[System.Serializable]
	[CreateAssetMenu(menuName="Sheets/IngredientQualitiesSheet", fileName = "IngredientQualitiesSheet")]
	public partial class IngredientQualitiesSheet : Sheet<IngredientQualitiesRecord>{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "IngredientQualities";
		public IngredientQualitiesSheet(){
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
