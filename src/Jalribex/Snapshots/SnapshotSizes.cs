/*
 * Fixes which SnapshotSize each kind of UI image is rendered at, so callers share one choice per
 * use. The value cast to int becomes the texture height in SnapshotTextureSettings.
 */
namespace Pelsara.Jalribex.Snapshots
{
    public static class SnapshotSizes
    {
        public static readonly SnapshotSize IngredientQualityType       = SnapshotSize.Medium;
        public static readonly SnapshotSize IngredientQualityTypeIcon   = SnapshotSize.Tiny;
        
        public static readonly SnapshotSize RewardBoxVisual             = SnapshotSize.Large;
        public static readonly SnapshotSize Utensil                     = SnapshotSize.Large;
        
        public static readonly SnapshotSize DishIcon                    = SnapshotSize.Medium;
        public static readonly SnapshotSize ProductIcon                 = SnapshotSize.Medium;
        public static readonly SnapshotSize Package                     = SnapshotSize.Large;

        public static readonly SnapshotSize DishPresentation            = SnapshotSize.Large;
        public static readonly SnapshotSize EnvironmentButton           = SnapshotSize.Medium;
    }
}
