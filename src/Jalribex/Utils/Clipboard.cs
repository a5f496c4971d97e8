namespace Pelsara.Jalribex.Utils
{
    using UnityEngine;

    public class Clipboard
    {
        private static IClipboard deviceClipboard;

        private static IClipboard DeviceClipboard
        {
            get
            {
                if (deviceClipboard == null)
                {
#if UNITY_ANDROID
                    deviceClipboard = new AndroidClipboard();
#endif
#if UNITY_IOS
                deviceClipboard = new iOSClipboard();
#endif
#if UNITY_EDITOR
                    deviceClipboard = new EditorClipboard();
#endif
                }

                return deviceClipboard;
            }
        }

        public static string GetBuffer()
        {
            return DeviceClipboard.GetBuffer();
        }

        public static void SetBuffer(string value)
        {
            DeviceClipboard.SetBuffer(value);
        }
    }
}
