/*
 * A timed single-input product that names resting as its minigame.
 */
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    public class RestedProduct : TimedSingleProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Resting; } }
    }
}
