/*
 * Streams a prefab into a caller-supplied RenderTexture from a camera location at a snapshot size;
 * CloseStream ends the stream and IsStreaming reports whether one is open.
 */
using Pelsara.Jalribex.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots {
    public interface IRendererInstance {
        void StreamPrefab(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId,
                          SnapshotSize size, RenderTexture renderTexture);

        void CloseStream();

        bool IsStreaming { get; }
    }
}
