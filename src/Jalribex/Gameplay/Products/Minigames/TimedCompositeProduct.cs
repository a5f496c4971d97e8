/*
 * Composite product that reports a null MinigameID and supplies its own passive timer ID.
 */
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    public class TimedCompositeProduct : CompositedProduct
    {
        public override string GetPassiveTimerID()
        {
            // Builds Timer.<recipe>.<DisplayName>.<name>, so products matching in all three parts
            // share one timer ID.
            return "Timer." + this.recipe + "." + this.DisplayName + "." + this.name;
        }

        public override MinigameID MinigameID => null;
    }
}
