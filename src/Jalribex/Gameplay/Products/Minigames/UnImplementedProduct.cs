/*
 * Serializable single-input product that reports a null MinigameID and overrides nothing else.
 */
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [System.Serializable]
    public class UnImplementedProduct : SingleInputProduct
    {
        public override MinigameID MinigameID => null;
    }
}
