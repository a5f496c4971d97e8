using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Products.Recipes;

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
	/// <summary>
	/// Saved form of a running dinner party: its dishes, guests (by ID), recipes (by the running
	/// recipe's ID, those finished apart) and score so far.
	/// </summary>
	public class DinnerPartySessionData
	{
		public List<SelectedRecipe> recipes;
		public List<string> guestIDs;
		public List<string> recipeControllerIDs;
		public List<string> completedRecipeControllerIDs;
		public DinnerPartyScore score;
		public bool isComplete;
	}
}
