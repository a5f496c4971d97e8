/*
 * A single-input product whose only addition is naming the peeling minigame as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Products.Minigames;

namespace Pelsara.Jalribex.Gameplay.Minigames.Peeling
{
    [Serializable]
    public class PeeledProduct : SingleInputProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Peeling; } }
    }
}
