/*
 * A serializable timed composite product whose only behavior is naming boiling as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    /// <summary>
    /// A boiled product
    /// </summary>
    [Serializable]
    public class BoiledProduct : TimedCompositeProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Boiling; } }
    }
}
