/*
 * Whether a snapshot holds the object alone or the whole scene; ObjectOnly, value 0, is the
 * default.
 */
namespace Pelsara.Jalribex.Snapshots {
    public enum SnapshotCompositionType {
        ObjectOnly,
        FullScene
    }
}
