/*
 * A serializable multi-input product that names ingredient sorting as its minigame.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.Gameplay.Products.Minigames
{
    [Serializable]
    public class IngredientSortedProduct : MultipleInputProduct
    {
        public override MinigameID MinigameID { get { return MinigameID.IngredientSorting; } }
    }
}
