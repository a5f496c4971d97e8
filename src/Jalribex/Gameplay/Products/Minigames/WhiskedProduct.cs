/*
 * Composited product whose only addition is reporting MinigameID.Whisking as its minigame.
 */
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    public class WhiskedProduct : CompositedProduct
    {
        public override MinigameID MinigameID => MinigameID.Whisking;
    }
}
