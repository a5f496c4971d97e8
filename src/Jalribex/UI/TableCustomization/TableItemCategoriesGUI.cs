/*
 * Button dictionary keyed by category, with no members of its own.
 */
namespace Pelsara.Jalribex.UI.TableCustomization
{
    using Pelsara.Jalribex.UI.Generic;
    using Pelsara.Jalribex.TableVisuals;

    public class TableItemCategoriesGUI : InteractableItemDictionaryGUI<TableItemCategory, TableItemCategoryGUI>
    {
    }
}
