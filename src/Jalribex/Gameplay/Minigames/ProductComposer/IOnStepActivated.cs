/*
 * Callback that receives the composition controller when a step is activated.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public interface IOnStepActivated
    {
        void OnStepActivated(ProductCompositionController controller);
    }
}
