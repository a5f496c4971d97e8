/*
 * Offers one-off shots of a live GameObject or a prefab into a RenderTexture, plus a fullscreen
 * prefab stream that CloseStream ends and IsStreaming reports.
 */
using Pelsara.Jalribex.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots {
    public interface ISingletonSnapshotRenderer {
        RenderTexture ShootGameObject(GameObject gameObject, SnapshotCameraLocationID cameraLocationID, 
                                      SnapshotSize size, RenderTexture targetTexture = null);
        RenderTexture ShootPrefab(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId,
                                 SnapshotSize size, RenderTexture targetTexture = null);

        /// <summary>
        /// Unlike the shots, this takes no size or texture, so the implementation chooses where the
        /// fullscreen output goes.
        /// </summary>
        void StreamPrefabFullscreen(GameObject prefab, SnapshotCameraLocationID cameraLocationID);

        void CloseStream();

        bool IsStreaming { get; }
    }
}
