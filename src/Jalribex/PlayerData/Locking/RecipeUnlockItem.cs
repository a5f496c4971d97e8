/*
 * Describes a recipe unlock for display: the text is the localized unlocked-recipe string
 * formatted with the recipe's display name, and the image is the recipe's presentation texture.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.PlayerData.Locking
{
	public class RecipeUnlockItem : UnlockItem
	{
		/// <summary>
		/// Set once by the constructor, and both Description and Image read from it, so a null
		/// recipe makes them throw.
		/// </summary>
		Recipe recipe;
		#region Public Methods
		public RecipeUnlockItem (Recipe recipe)
		{
			this.recipe = recipe;
		}
		#endregion
		#region Public Properties
		public Recipe Recipe {
			get { return recipe; }
		}

		public override string Description {
			get {
				return string.Format (LocalizationKeys.UnlockedRecipe.Localized, recipe.DisplayName);
			}
		}

		public override Type UnlockType {
			get {
				return Type.Recipe;
			}
		}
		public override LoadableTexture Image {
			get {
				return recipe.PresentationGUITexture;
			}
		}
		#endregion
	}
}
