/*
 * Objectives tied to a specific recipe expose that recipe through Recipe.
 */
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Products.Recipes;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public interface IHasRecipeObjective
	{
		Recipe Recipe { get; }
	}
}
