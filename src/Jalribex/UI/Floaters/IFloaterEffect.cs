/*
 * Effect hooks that get the Floater at init, then a parameterless call when it is shown.
 */
namespace Pelsara.Jalribex.UI.Floaters
{
    public interface IFloaterEffect
    {
        void OnInitFloater(Floater floater);
        void OnShowFloater();
    }
}
