namespace Pelsara.Jalribex.Utils
{
#if UNITY_ANDROID
    using UnityEngine;

    public class AndroidClipboard : IClipboard
    {
        public string GetBuffer()
        {
            using (var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var unityActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            using (var clipboardManager = unityActivity.Call<AndroidJavaObject>("getSystemService", "clipboard"))
            using (var clipData = clipboardManager.Call<AndroidJavaObject>("getPrimaryClip"))
            {
                if (clipData != null)
                {
                    var item = clipData.Call<AndroidJavaObject>("getItemAt", 0);
                    if (item != null)
                    {
                        using (var text = item.Call<AndroidJavaObject>("getText"))
                        {
                            if (text != null)
                            {
                                return text.Call<string>("toString");
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        public void SetBuffer (string value)
        {
            using (var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var unityActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            using (var clipboardManager = unityActivity.Call<AndroidJavaObject>("getSystemService", "clipboard"))
            using (var clipDataClass = new AndroidJavaClass("android.content.ClipData"))
            using (var clipData = clipDataClass.CallStatic<AndroidJavaObject>("newPlainText", "Text", value))
            {
                if (clipData != null)
                {
                   clipboardManager.Call("setPrimaryClip", clipData);
                }
            }
        }
    }
#endif
}
