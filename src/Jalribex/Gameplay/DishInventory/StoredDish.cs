/*
 * Represents one inventory slot's content. It holds either the recipe and score of a finished dish
 * or a purchasable package, or it is empty. CurrentState is derived from which of these is set.
 * The score getters truncate to int, and SellPrice scales the total by the player's multiplier.
 * SaveTo and LoadFrom copy only the recipe, score and mastery level; the package and IsScored are
 * not persisted.
 */
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.PlayerData;

namespace Pelsara.Jalribex.Gameplay.DishInventory
{
	public class StoredDish
	{
		public enum Slot
		{
			Empty,
			Full,
			Purchasable,
			Scored
		}

		private Recipe recipe;
		private RecipeScore score;
		private bool isPurchasable;

		public Slot CurrentState
		{
			get
			{
				// A recipe takes priority over a package. Scored is only possible when a recipe is
				// present.
				if(Recipe != null)
				{
					return IsScored ? Slot.Scored : Slot.Full;
				}
				else if(Package != null)
				{
					return Slot.Purchasable;
				}
				else
				{
					return Slot.Empty;
				}
			}
		}

		public Recipe Recipe => recipe;

		public int TotalScore
		{
			get
			{
				return (int)score.TotalScore;
			}
		}

		public int MinigamesScore
		{
			get
			{
				return (int)score.MinigamesScore;
			}
		}

		public int MaximumScore
		{
			get
			{
				return (int)score.MaximumPossibleScore;
			}
		}

		public int RecipeMasteryBonusScore
		{
			get
			{
				return (int)score.RecipeMasteryBonusScore;
			}
		}

		public int IngredientsBonusScore
		{
			get
			{
				return (int)score.IngredientsBonusScore;
			}
		}

		/// <summary>
		/// Truncated after scaling. For example, a total of 3000 with a multiplier of 0.1 sells for
		/// 300.
		/// </summary>
		public int SellPrice => (int)(TotalScore * LocalPlayer.Instance.ScoreToSellPriceMultiplier);
		public int MasteryLevel { get; private set; }
		public Package Package { get; private set; }
		public bool IsScored { get; set; }

		public StoredDish(Package package = null)
		{
			Package = package;
		}

		/// <summary>
		/// Requires a controller with a non-null recipe.
		/// </summary>
		public StoredDish(RecipeController recipeController)
		{
			this.recipe = recipeController.Recipe;
			this.score = recipeController.Score;
			// Records one level above the recipe's mastery at the moment the dish is stored.
			MasteryLevel = recipeController.Recipe.MasteryLevel + 1;
		}

		public void SaveTo(StoredDishData data)
		{
			data.recipe = recipe;
			data.score = score;
			data.masteryLevel = MasteryLevel;
		}

		public void LoadFrom(StoredDishData data)
		{
			recipe = data.recipe;
			score = data.score;
			MasteryLevel = data.masteryLevel;
		}

		public override string ToString()
		{
			// Reads Recipe.Name, so it needs a dish that has a recipe.
			return string.Format("{0} ({1}) Price: {2}", Recipe.Name, TotalScore, SellPrice);
		}
	}
}
