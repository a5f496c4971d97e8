/*
 * Parameterless hook a window implements to react to being loaded.
 */
namespace Pelsara.Jalribex.UI.Loading
{
    public interface IOnWindowLoaded
    {
        void OnWindowLoaded();
    }
}
