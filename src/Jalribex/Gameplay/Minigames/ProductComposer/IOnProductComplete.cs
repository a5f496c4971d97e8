/*
 * Callback that receives the composition controller when its product completes.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public interface IOnProductComplete
    {
        void OnProductComplete(ProductCompositionController controller);
    }
}
