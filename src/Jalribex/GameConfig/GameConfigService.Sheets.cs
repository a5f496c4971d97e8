using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Pelsara.Jalribex.GameConfig
{
	/// <summary>
	/// The sheets read as a whole: ingredient quality bonuses, reward box contents and the real
	/// recipes. Their rows name recipes, ingredients and reward types, so this part waits for those.
	/// </summary>
	public partial class GameConfigService
	{
		[SerializeField]
		private IngredientQualitiesSheet ingredientQualitiesSheet;

		[SerializeField]
		private RewardsSheet rewardsSheet;

		[SerializeField]
		private RealRecipesSheet realRecipesSheet;

		public IngredientQualitiesSheet IngredientQualitiesSheet
		{
			get { return ingredientQualitiesSheet; }
		}

		public RewardsSheet RewardsSheet
		{
			get { return rewardsSheet; }
		}

		public RealRecipesSheet RealRecipesSheet
		{
			get { return realRecipesSheet; }
		}
	}
}
