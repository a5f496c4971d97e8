/*
 * Keeps the phone's notifications in a static list that outlives any phone instance. In the scene
 * it mirrors that list as one entry per notification, plus a single floating copy. AddNotification
 * and Remove change the list and, when a live instance exists, rebuild the entries through
 * Refresh. Awake rebuilds them too, so notifications added before the phone existed show up.
 * Pressing an entry or the floating copy goes through Press, which removes the notification before
 * running its action, and Update hides the floating copy once its countdown ends.
 */
using System.Collections.Generic;
using Pelsara.Jalribex.General;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Phone.Notification
{
    /// <summary>
    /// The phone's notifications. They are kept in order of arrival, also before the phone is in
    /// the scene; the phone lists them, newest first, and the newest one floats over the screen
    /// for a while when floating notifications are on. Pressing one runs its action and removes it.
    /// </summary>
    public class PhoneActionCenter : SingletonBehaviour<PhoneActionCenter>
    {
        /// <summary>
        /// Static so that notifications added while no phone is in the scene are kept; they are
        /// stored in order of arrival, oldest first.
        /// </summary>
        private static readonly List<PhoneNotification> notifications = new List<PhoneNotification>();

        [SerializeField]
        private PhoneNotificationGUI notificationTemplate;

        [SerializeField]
        private PhoneNotificationGUI floatingNotification;

        [SerializeField]
        private ScrollRect scrollRect;

        [SerializeField]
        private float floatingDuration = 3f;

        private readonly List<PhoneNotificationGUI> entries = new List<PhoneNotificationGUI>();
        private bool showFloatingNotifications;
        /// <summary>
        /// Seconds the floating copy still shows; zero or less means none is floating and Update
        /// does nothing.
        /// </summary>
        private float floatingTimeLeft;

        public static IList<PhoneNotification> Notifications
        {
            get { return notifications.AsReadOnly(); }
        }

        public static void AddNotification(PhoneNotification notification)
        {
            notifications.Add(notification);
            // The object cast makes the first test a plain reference check; the following test
            // uses Unity's comparison, so a destroyed instance counts as absent.
            PhoneActionCenter center = (object)instance != null ? instance : null;
            if (center != null)
            {
                center.Refresh();
                center.Float(notification);
            }
        }

        public static void Remove(PhoneNotification notification)
        {
            // The entries are rebuilt only when the notification was actually in the list, and
            // only on an instance that exists and is not destroyed.
            if (notifications.Remove(notification) && (object)instance != null && instance != null)
            {
                instance.Refresh();
            }
        }

        protected override void Awake()
        {
            base.Awake();
            notificationTemplate.gameObject.SetActive(false);
            floatingNotification.gameObject.SetActive(false);
            // Builds entries for any notifications added before this instance existed.
            Refresh();
        }

        public void LockScroll(bool locked = true)
        {
            scrollRect.vertical = !locked;
        }

        public void ShowFloatingNotifications(bool show = true)
        {
            showFloatingNotifications = show;
            if (!show)
            {
                floatingNotification.gameObject.SetActive(false);
            }
        }

        private void Float(PhoneNotification notification)
        {
            if (!showFloatingNotifications)
            {
                return;
            }
            floatingNotification.Initialize(notification, Press);
            floatingNotification.gameObject.SetActive(true);
            // A newer notification takes over the floating copy and restarts the full countdown.
            floatingTimeLeft = floatingDuration;
        }

        private void Update()
        {
            if (floatingTimeLeft <= 0f)
            {
                return;
            }
            floatingTimeLeft -= Time.deltaTime;
            if (floatingTimeLeft <= 0f)
            {
                floatingNotification.gameObject.SetActive(false);
            }
        }

        private void Refresh()
        {
            foreach (PhoneNotificationGUI entry in entries)
            {
                // Destroy takes effect at the end of the frame: hide the old entry now.
                entry.gameObject.SetActive(false);
                Destroy(entry.gameObject);
            }
            entries.Clear();
            // Walks the list backwards so the newest is listed first: with A, B and C added in
            // that order, the entries are C, B, A.
            for (int i = notifications.Count - 1; i >= 0; i--)
            {
                PhoneNotificationGUI entry = notificationTemplate.InstantiateAsSibling();
                entry.Initialize(notifications[i], Press);
                entry.gameObject.SetActive(true);
                entries.Add(entry);
            }
        }

        private void Press(PhoneNotificationGUI entry)
        {
            // Read before Remove, whose Refresh destroys every list entry, the pressed one
            // included.
            PhoneNotification notification = entry.Notification;
            if (entry == floatingNotification)
            {
                floatingNotification.gameObject.SetActive(false);
                // Stops the countdown so Update leaves the already hidden copy alone.
                floatingTimeLeft = 0f;
            }
            // The notification is removed and the list rebuilt before its action runs.
            Remove(notification);
            notification.Press();
        }
    }
}
