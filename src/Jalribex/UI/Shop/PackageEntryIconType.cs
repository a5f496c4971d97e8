/*
 * Explicit values 0 to 3 keep each icon kind's number fixed even if members are reordered.
 */
namespace Pelsara.Jalribex.UI.Shop
{
    public enum PackageEntryIconType
    {
        SoftCurrency = 0,
        HardCurrency = 1,
        IngredientBag = 2,
        RecipeTip = 3,
    }
}
