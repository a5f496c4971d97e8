/*
 * Binds the shared passive processing flow to the Processing minigame ID and its refill
 * localization key.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Processing
{
	public class Processing : ProcessingBase<ProcessedProduct>
	{
		public override MinigameID	MinigameID	{ get { return	Minigames.MinigameID.Processing; } }

		protected override LocalizationKey	RefillStarsContextLocalizationKey => LocalizationKeys.RefillStatementProcessing;
	}
}
