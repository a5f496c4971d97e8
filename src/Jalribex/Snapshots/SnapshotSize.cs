/*
 * Member values are the numbers 96, 128, 256 and 512, so (int)SnapshotSize.Medium yields 256.
 */
namespace Pelsara.Jalribex.Snapshots {
    public enum SnapshotSize {
        Tiny = 96,
        Small = 128,
        Medium = 256,
        Large = 512
    }
}
