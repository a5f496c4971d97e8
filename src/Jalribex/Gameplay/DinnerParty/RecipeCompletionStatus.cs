/*
 * Whether a dinner-party recipe is still in progress or completed.
 */
namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
	public enum RecipeCompletionStatus
	{
        InProgress,
        Completed
	}
}
