using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Enumeration to identify the platform being run on.
    /// </summary>
    internal enum FacebookUnityPlatform
    {
        /// <summary>
        /// Unknown comes first, so it is the zero default value.
        /// </summary>
        Unknown,
        Android,
        IOS,
        WebGL,
        WebPlayer
    }
}
