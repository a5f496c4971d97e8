/*
 * Callback that receives the composition controller when a step is reset.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public interface IOnStepReset
    {
        void OnStepReset(ProductCompositionController controller);
    }
}
