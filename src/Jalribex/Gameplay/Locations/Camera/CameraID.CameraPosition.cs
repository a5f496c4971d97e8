/*
 * Exposes the component as a camera position, or null when it is some other type.
 */
using UnityEngine;
using Pelsara.Jalribex.Camera;


namespace Pelsara.Jalribex.Gameplay.Locations.Camera
{
    public partial class CameraID
    {
        public CameraPositionComponentBase CameraPosition => Component as CameraPositionComponentBase;
    }
}
