using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Touch
{
    public class DragThresholdCorrection : MonoBehaviour
    {
        [SerializeField]
        private int baseThreshold = 6;
        [SerializeField]
        private int baseDPI = 210;

        private void Start()
        {
            // Scales the drag threshold by screen density in integer arithmetic. At 420 dpi, 6 *
            // 420 / 210 = 12 pixels; at 300 dpi, 1800 / 210 truncates to 8. If Screen.dpi reports
            // 0, the threshold becomes 0.
            int t = baseThreshold * (int)Screen.dpi / baseDPI;
            EventSystem.current.pixelDragThreshold = t;
        }
    }
}
