/*
 * Countable objective where every recipe completion event adds one, whatever the recipe, cuisine
 * or score.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public class CookAnythingObjective : CountableObjective
	{
		public override string Description
		{
			get
			{
				return string.Format("Cook {0} dishes", requiredCount);
			}
		}

		public override ObjectiveType Type
		{
			get
			{
				return ObjectiveType.CookAnything;
			}
		}

		protected override void GenerateContent()
		{
		}

		protected override void RegisterEvents()
		{
            Events.Recipes.OnCompleted += OnRecipeCompleted;
		}

		protected override void UnregisterEvents()
		{
            Events.Recipes.OnCompleted -= OnRecipeCompleted;
		}

		private void OnRecipeCompleted(RecipeController obj)
		{
			Obtain(1);
		}
	}
}
