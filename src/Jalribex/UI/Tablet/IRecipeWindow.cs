/*
 * Gives a window's Recipe to code that only needs to read it.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;

namespace Pelsara.Jalribex.UI.Tablet
{
    public interface IRecipeWindow
    {
        Recipe Recipe { get; }
    }
}
