/*
 * Dictionary-backed list of dish slot widgets that gives every added widget one shared click
 * callback.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using Pelsara.Jalribex.Gameplay.DishInventory;
    using Pelsara.Jalribex.UI.Generic;
    using System.Collections.Generic;
    using System;

    public class DishGUIs : AnimatedItemDictionaryGUI<StoredDish, DishGUI>
    {
        private Action<StoredDish> onDishSelectedCallback = null;

        public void Populate(IList<StoredDish> collection, Action<StoredDish> targetOnSelectCallback)
        {
            // Stored before Populate so that widgets added through AddItem pick up the callback.
            this.onDishSelectedCallback = targetOnSelectCallback;
            Populate(collection);
        }

        public override DishGUI AddItem(StoredDish itemId)
        {
            var newDishGUI = base.AddItem(itemId);
            newDishGUI.SetClickCallback(onDishSelectedCallback);

            return newDishGUI;
        }
    }
}
