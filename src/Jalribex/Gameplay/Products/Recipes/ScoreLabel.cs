/*
 * Recipe score labels Tasty, Scrumptious and ToDieFor, numbered 0 to 2.
 */
namespace Pelsara.Jalribex.Gameplay.Products.Recipes
{
	public enum ScoreLabel
	{
		Tasty,
		Scrumptious,
		ToDieFor
	}
}
