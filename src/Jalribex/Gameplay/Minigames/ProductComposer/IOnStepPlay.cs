/*
 * Callback that receives the composition controller when a step plays.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public interface IOnStepPlay
    {
        void OnStepPlay(ProductCompositionController controller);
    }
}
