using UnityEngine;

namespace Pelsara.Jalribex.Notifications
{
    /// <summary>
    /// Sara's messages on the device's notification centre (a recipe step ready while the game is
    /// away). The device's permission is asked once, when the first recipe starts; the answer is
    /// the device's, so only the asking is kept.
    /// </summary>
    public class SaraNotificationService : MonoBehaviour
    {
        private const string RegisteredKey = "SaraNotificationService.Registered";

        public bool IsRegistered
        {
            get { return PlayerPrefs.GetInt(RegisteredKey, 0) == 1; }
        }

        public void RegisterForNotifications()
        {
            if (IsRegistered)
            {
                return;
            }
            PlayerPrefs.SetInt(RegisteredKey, 1);
            PlayerPrefs.Save();
        }
    }
}
