/*
 * Where an ingredient is kept: on the shelf or in the fridge.
 */
namespace Pelsara.Jalribex.Gameplay.Products.Ingredients
{
	public enum PantryLocation
	{
		Shelf,
		Fridge
	}
}
