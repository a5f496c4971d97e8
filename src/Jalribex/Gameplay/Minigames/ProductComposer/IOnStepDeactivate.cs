/*
 * Callback that receives the composition controller when a step is deactivated.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public interface IOnStepDeactivate
    {
        void OnStepDeactivate(ProductCompositionController controller);
    }
}
