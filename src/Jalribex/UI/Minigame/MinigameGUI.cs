using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
	/// <summary>
	/// The panel of a running minigame; it names the recipe the step belongs to.
	/// </summary>
	public abstract class MinigameGUI : MonoBehaviour
	{
		[SerializeField]
		private Text recipeNameText;

		public void Initialize( RecipeController recipeController )
		{
			if ( recipeNameText != null && recipeController != null && recipeController.Recipe != null )
			{
				recipeNameText.text = recipeController.Recipe.DisplayName;
			}
		}
	}
}
