/*
 * Clipboard implementation for the editor that reads and writes Unity's system copy buffer
 * directly.
 */
namespace Pelsara.Jalribex.Utils
{
    using UnityEngine;

    public class EditorClipboard : IClipboard
    {
        public string GetBuffer()
        {
            return GUIUtility.systemCopyBuffer;
        }

        public void SetBuffer(string value)
        {
            GUIUtility.systemCopyBuffer = value;
        }
    }
}
