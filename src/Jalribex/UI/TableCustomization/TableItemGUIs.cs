namespace Pelsara.Jalribex.UI.TableCustomization
{
    using Pelsara.Jalribex.TableVisuals;
    using Pelsara.Jalribex.UI.Generic;

    /// <summary>
    /// The items of the category shown; their toggles share a group, so one at most is picked.
    /// </summary>
    public class TableItemGUIs : InteractableItemDictionaryGUI<TableItem, TableItemGUI>
    {
        /// <summary>
        /// The item whose toggle is on; null when none is.
        /// </summary>
        public TableItem GetSelectedItem()
        {
            foreach (var pair in Items)
            {
                if (pair.Value.Toggle.isOn)
                {
                    return pair.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// The GUI shown for the item; the item must be among the category's shown ones.
        /// </summary>
        public TableItemGUI GetTableItemGUIOfType(TableItem item)
        {
            return Items[item];
        }
    }
}
