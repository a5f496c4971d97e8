/*
 * Serializable single-input product whose only addition is reporting MinigameID.Wrapping as its
 * minigame.
 */
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [System.Serializable]
    public class WrappedProduct : SingleInputProduct
    {
        public override MinigameID MinigameID => MinigameID.Wrapping;
    }
}
