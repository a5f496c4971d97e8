/*
 * Shows an unlocked recipe whose utensil is owned or not needed, with its mastery level and
 * progress. Together with the utensil-needed status, it splits the unlocked recipes into two
 * groups with no overlap.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Recipes {
  public class RecipeGUIStatusAvailable : RecipeGUIStatus {
    [SerializeField]
    private Text levelText;
    [SerializeField]
    private Image progressLevelImage;

    public override void Initialize(Recipe targetRecipe) {
      base.Initialize(targetRecipe);

      if (levelText != null) {
        // Shows the level one-based, so a MasteryLevel of 0 displays as "1". Both fields are
        // optional because each is null-checked.
        levelText.text = (targetRecipe.MasteryLevel + 1).ToString();
      }

      if (progressLevelImage != null) {
        progressLevelImage.fillAmount = targetRecipe.MasteryProgressNormalized;
      }
    }

    public override bool MatchesStatus(Recipe targetRecipe) {
      return targetRecipe.IsLocked == false && (targetRecipe.DependsOnUtensil == null || targetRecipe.DependsOnUtensil.IsOwned);
    }
  }
}
