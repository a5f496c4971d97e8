namespace Pelsara.Jalribex.UI.TableCustomization
{
    using Pelsara.Jalribex.TableVisuals;
    using Pelsara.Jalribex.UI.Generic;

    /// <summary>
    /// The promotions on offer, shown when no category is picked.
    /// </summary>
    public class PromotionItemGUIs : InteractableItemDictionaryGUI<PromotionItem, PromotionItemGUI>
    {
    }
}
