/*
 * A serializable timed composite product that names mixing as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [Serializable]
    public class MixedProduct : TimedCompositeProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Mixing; } }
    }
}
