/*
 * A serializable single-input product that names kneading as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [Serializable]
    public class KneadedProduct : SingleInputProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Kneading; } }
    }
}
