/*
 * Recipe step states; Completed is declared first, so it is the zero default.
 */
namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
	public enum RecipeStepState
	{
		Completed,
        InProgress,
        Ready,
        WaitingForDependencies,
        Hidden
	}
}
