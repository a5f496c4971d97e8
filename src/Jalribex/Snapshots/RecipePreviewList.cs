/*
 * Empty component whose only effects are to require a SnapshotPreview on the same object and to
 * run in edit mode.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots {


    [RequireComponent(typeof(SnapshotPreview))]
    [ExecuteInEditMode]
    public class RecipePreviewList : MonoBehaviour {

    }

}
