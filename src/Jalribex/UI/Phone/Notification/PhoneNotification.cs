using System;

namespace Pelsara.Jalribex.UI.Phone.Notification
{
    /// <summary>
    /// A message on the phone: a localized title, an optional text (a localization key, or a plain
    /// name such as a friend's), who it comes from, and what pressing it does.
    /// </summary>
    public class PhoneNotification
    {
        public enum Kind
        {
            Default,
            Sara,
            Achievement
        }

        private readonly Action onPress;

        public PhoneNotification(string titleKey, Action onPress) : this(titleKey, null, onPress)
        {
        }

        public PhoneNotification(string titleKey, string textKey, Action onPress)
        {
            TitleKey = titleKey;
            TextKey = textKey;
            this.onPress = onPress;
        }

        public string TitleKey { get; private set; }

        public string TextKey { get; private set; }

        public Kind Type { get; private set; }

        public void SetFromSara()
        {
            Type = Kind.Sara;
        }

        public void SetAsAchievement()
        {
            Type = Kind.Achievement;
        }

        public void Press()
        {
            if (onPress != null)
            {
                onPress();
            }
        }
    }
}
