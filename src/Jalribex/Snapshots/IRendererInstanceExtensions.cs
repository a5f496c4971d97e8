/*
 * Lets a renderer instance be returned through its own Release call, which hands it back to
 * SnapshotSystem.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots {

    public static class IRendererInstanceExtensions {

        public static void Release(this IRendererInstance instance) {
            SnapshotSystem.Release(instance);
        }
    }
}
