using UnityEngine;

namespace Pelsara.Jalribex.UI
{
    public static class TransformChildrenExtensions
    {
        /// <summary>
        /// Shows or hides every direct child; a window hides its content this way while it loads.
        /// </summary>
        public static void SetAllChildrenActive(this Transform transform, bool active)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(active);
            }
        }
    }
}
