/*
 * Serializable local position, rotation and scale keyed by a snapshot camera location ID, with
 * scale defaulting to one on each axis.
 */
using Pelsara.Jalribex.Snapshots.Camera;
using System;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots {

    [Serializable]
    public class CameraLocationPositionSettings {
        public SnapshotCameraLocationID cameraID;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
    }
}
