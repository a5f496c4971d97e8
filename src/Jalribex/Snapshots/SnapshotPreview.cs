/*
 * Empty edit-mode component whose only effect is to require a RawImage on the same object.
 */
using UnityEngine;
using UnityEngine.UI; 

namespace Pelsara.Jalribex.Snapshots {

    [RequireComponent(typeof(RawImage))]
    [ExecuteInEditMode]
    public class SnapshotPreview : MonoBehaviour {

    }
}
