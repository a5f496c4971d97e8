/*
 * Blending minigame built on ProcessingBase for BlendedProduct. It supplies its MinigameID and the
 * localization key used for the blending refill-stars statement.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Minigames.Processing;
using Pelsara.Jalribex.Gameplay.Products.Minigames;

namespace Pelsara.Jalribex.Gameplay.Minigames.Blending
{
  public class Blending : ProcessingBase<BlendedProduct>
  {
    public override MinigameID MinigameID
    {
      get
      {
        return MinigameID.Blending;
      }
    }

    protected override LocalizationKey RefillStarsContextLocalizationKey
    {
      get
      {
        return LocalizationKeys.RefillStatementBlending;
      }
    }
  }
}
