/*
 * A timed single-input product that names baking as its minigame.
 */
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    public class BakedProduct : TimedSingleProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Baking; } }
    }
}
