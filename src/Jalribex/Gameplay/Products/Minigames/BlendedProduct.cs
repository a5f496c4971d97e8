/*
 * A serializable timed composite product that names blending as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [Serializable]
    public class BlendedProduct : TimedCompositeProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Blending; } }
    }
}
