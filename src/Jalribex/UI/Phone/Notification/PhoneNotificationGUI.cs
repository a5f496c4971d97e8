using System;
using Pelsara.Localizations;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Phone.Notification
{
    /// <summary>
    /// One notification in the phone's list: its title and text, the icon of who sent it, and a
    /// button that presses it.
    /// </summary>
    public class PhoneNotificationGUI : MonoBehaviour
    {
        [SerializeField]
        private Text titleText;

        [SerializeField]
        private Text descriptionText;

        [SerializeField]
        private GameObject saraIcon;

        [SerializeField]
        private GameObject achievementIcon;

        [SerializeField]
        private Button button;

        public PhoneNotification Notification { get; private set; }

        public void Initialize(PhoneNotification notification, Action<PhoneNotificationGUI> onPress)
        {
            Notification = notification;
            titleText.text = notification.TitleKey.Localize();
            // A text that is no key (a friend's name) is shown as it is.
            string text = string.IsNullOrEmpty(notification.TextKey) ? string.Empty : Localization.Localize(notification.TextKey, false, false);
            descriptionText.text = string.IsNullOrEmpty(text) ? notification.TextKey ?? string.Empty : text;
            if (saraIcon != null)
            {
                saraIcon.SetActive(notification.Type == PhoneNotification.Kind.Sara);
            }
            if (achievementIcon != null)
            {
                achievementIcon.SetActive(notification.Type == PhoneNotification.Kind.Achievement);
            }
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => onPress(this));
        }
    }
}
