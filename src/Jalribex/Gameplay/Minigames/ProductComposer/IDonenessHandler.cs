/*
 * Exposes a readable and writable doneness value for the product composer.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public interface IDonenessHandler
    {
        float DonenessValue { get; set; }
    }
}
