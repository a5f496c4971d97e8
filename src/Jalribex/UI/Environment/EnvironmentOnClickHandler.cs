using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Environment
{
    public static class EnvironmentOnClickHandler
    {
        /// <summary>
        /// A release over the environment counts as a click only when the pointer was not dragged,
        /// since a drag pans the camera.
        /// </summary>
        public static bool IsClick(PointerEventData eventData)
        {
            return !eventData.dragging;
        }
    }
}
