/*
 * Shows a locked recipe's progress as tips earned against tips needed, plus a fill bar.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Recipes {
  public class RecipeGUIStatusUnavailable : RecipeGUIStatus {
    [SerializeField]
    private Text progressText;
    [SerializeField]
    private Image progressImage;

    public override void Initialize(Recipe targetRecipe) {
      base.Initialize(targetRecipe);

      // For example, 4 of 10 tips reads "4 / 10 " followed by the lowercased localized tips label.
      this.progressText.text = $"{targetRecipe.TipCount} / {targetRecipe.TipTotalNeededCount} {LocalizationKeys.TipsText.Localized.ToLower()}";
      this.progressImage.fillAmount = targetRecipe.NormalizedUnlockProgress;
    }

    public override bool MatchesStatus(Recipe targetRecipe) {
      // Matches every locked recipe, friend-rewarded ones included, so the child order of the
      // statuses in RecipeGUI decides which one is shown for those.
      return targetRecipe.IsLocked;
    }
  }
}
