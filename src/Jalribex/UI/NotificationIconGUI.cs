using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;

namespace Pelsara.Jalribex.UI
{
    /// <summary>
    /// The badge that tells something waits to be seen; it pops in when it turns visible.
    /// </summary>
    public class NotificationIconGUI : MonoBehaviour
    {
        public bool Visible
        {
            get { return gameObject.activeSelf; }
            set
            {
                if (value == gameObject.activeSelf)
                {
                    return;
                }
                gameObject.SetActive(value);
                if (value)
                {
                    UiKitConfiguration.DoScaleInTween(transform, 0, true);
                }
            }
        }
    }
}
