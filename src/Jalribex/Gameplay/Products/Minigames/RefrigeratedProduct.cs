/*
 * A serializable timed single-input product that names refrigerating as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [Serializable]
    public class RefrigeratedProduct : TimedSingleProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Refrigerating; } }
    }
}
