/*
 * Ingredient display sizes, numbered from ExtraSmall at 0 up to Big at 3.
 */
namespace Pelsara.Jalribex.Gameplay.Products.Ingredients
{
	public enum VisualSize
	{
		ExtraSmall,
		Small,
		Medium,
		Big
	}
}
