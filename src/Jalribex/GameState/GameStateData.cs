namespace Pelsara.Jalribex.GameState
{
	/// <summary>
	/// The saved game progress: one entry per system that GameStateService saves and restores.
	/// </summary>
	public class GameStateData
	{
		public RecipeServiceData recipeService;

		public DinnerPartyServiceData dinnerPartyService;

		public DishInventoryServiceData dishInventoryService;

		public TutorialServiceData tutorialService;
	}
}
