/*
 * Forwards clipboard reads and writes to native functions linked into the app, which the
 * "__Internal" import denotes on iOS.
 */
namespace Pelsara.Jalribex.Utils
{
    using System.Runtime.InteropServices;
    using UnityEngine;

    public class iOSClipboard : IClipboard
    {
        [DllImport("__Internal")]
        static extern void _setBuffer(string value);

        [DllImport("__Internal")]
        static extern string _getBuffer();

        public string GetBuffer()
        {
            return _getBuffer();
        }

        public void SetBuffer(string value)
        {
            _setBuffer(value);
        }
    }
}
