/*
 * A serializable composited product, driven by an animation prefab, that names combining as its
 * minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [Serializable]
    public class CombinedProduct : CompositedProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Combining; } }
    }
}
