/*
 * Keeps the dinner party's dish slot views keyed by slot and remembers the click callback given to
 * Populate, so a slot added later with AddItem(slot) reacts to clicks like the others. Populate
 * must run first, or AddItem passes a null callback.
 */
using System;
using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Generic;

namespace Pelsara.Jalribex.UI.UIKit.Items.Dishes
{
    /// <summary>
    /// The dinner party's dish slots; every slot added gets the click callback given to Populate.
    /// </summary>
    public class DishSlotGUIs : InteractableItemDictionaryGUI<DishSlot, DishSlotGUI>
    {
        private Action<DishSlot> onClickCallback;

        /// <summary>
        /// Stops at the first slot in Items that has a recipe; with no slots it is false.
        /// </summary>
        public bool HasAnyDishSelected
        {
            get
            {
                foreach (DishSlot slot in Items.Keys)
                {
                    if (slot.HasRecipe)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public override void Populate(IList<DishSlot> collection, Action<DishSlot> pointerClickCallback)
        {
            onClickCallback = pointerClickCallback;
            base.Populate(collection, pointerClickCallback);
        }

        public DishSlotGUI AddItem(DishSlot slot)
        {
            return AddItem(slot, onClickCallback);
        }
    }
}
