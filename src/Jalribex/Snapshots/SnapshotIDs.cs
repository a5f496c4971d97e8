/*
 * Asset type listing SnapshotID values, creatable from the Database/SnapshotIDs menu.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots {

    [CreateAssetMenu(menuName = "Database/SnapshotIDs")]
    public class SnapshotIDs : Enum<SnapshotID> { }
}
