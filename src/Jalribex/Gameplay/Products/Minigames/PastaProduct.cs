/*
 * A serializable single-input product that names pasta making as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [Serializable]
    public class PastaProduct : SingleInputProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.PastaMaking; } }
    }
}
