using System;

namespace Facebook.Unity
{
    /// <summary>
    /// Generic Delegate to handle hiding unity
    /// </summary>
    public delegate void HideUnityDelegate(bool isUnityShown);
}
