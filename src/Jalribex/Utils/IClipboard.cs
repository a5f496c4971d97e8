/*
 * Text clipboard: SetBuffer stores a string and GetBuffer returns one.
 */
namespace Pelsara.Jalribex.Utils
{
    public interface IClipboard
    {
        void SetBuffer(string value);
        string GetBuffer();
    }
}
