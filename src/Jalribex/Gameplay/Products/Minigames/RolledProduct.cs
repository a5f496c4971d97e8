/*
 * A serializable single-input product that names rolling as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [Serializable]
    public class RolledProduct : SingleInputProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.Rolling; } }
    }
}
