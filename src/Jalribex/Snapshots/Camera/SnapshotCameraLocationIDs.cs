/*
 * Asset type listing SnapshotCameraLocationID values, creatable from the
 * LocationIDs/Snapshot/CameraLocationIDs menu.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots.Camera {

    [CreateAssetMenu(menuName = "LocationIDs/Snapshot/CameraLocationIDs")]
    public class SnapshotCameraLocationIDs : Enum<SnapshotCameraLocationID> { }
}
