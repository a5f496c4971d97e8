/*
 * A serializable timed composite product that names processing as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [Serializable]
    public class ProcessedProduct : TimedCompositeProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Processing; } }
    }
}
