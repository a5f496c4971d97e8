/*
 * Single-input product with a null MinigameID whose passive timer ID follows the form
 * Timer.<recipe>.<DisplayName>.<name>.
 */
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    public class TimedSingleProduct : SingleInputProduct
    {
        public override string GetPassiveTimerID()
        {
            return "Timer." + this.recipe + "." + this.DisplayName + "." + this.name;
        }

        public override MinigameID MinigameID => null;
    }
}
