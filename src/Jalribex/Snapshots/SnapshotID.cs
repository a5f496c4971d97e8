/*
 * Base identifier type for snapshots, derived from LocationID. Values fetches the SnapshotIDs
 * collection from EnumRegistry by a fixed key and caches it once the result is non-null.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots
{
    public class SnapshotID : Gameplay.Locations.LocationID
    {
        #region Static Fields

        private static SnapshotIDs values;

        #endregion

        public static SnapshotIDs Values
        {
            get
            {
                if (values == null)
                {
                    values = (SnapshotIDs)Framework.Enums.EnumRegistry.GetEnum("515c6a15cdf2b5a4aa13013db993f62b");
                }
                return values;
            }
        }
    }
}
