/*
 * Sets the assigned pan object's world rotation to the rotation it is given.
 */
using UnityEngine;
namespace Pelsara.Jalribex.Gameplay.Minigames.Visuals
{
    public class PanVisuals : MonoBehaviour
    {
        [ SerializeField ] private GameObject pan = default;
        public void SetOrientation(Quaternion rotation)
        {
            pan.transform.rotation = rotation;
        }
    }
}
