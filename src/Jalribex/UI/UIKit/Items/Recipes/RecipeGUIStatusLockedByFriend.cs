/*
 * Shows a locked recipe that a friend rewards, giving the friend's name, the level the reward
 * needs and the friend's progress toward it. Once that progress reaches full, the text becomes the
 * localized gift prompt.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Recipes {
  public class RecipeGUIStatusLockedByFriend : RecipeGUIStatus {
    [SerializeField]
    private Text guestInfo;
    [SerializeField]
    private Text progressText;
    [SerializeField]
    private Image progressImage;

    public override void Initialize(Recipe targetRecipe) {
      base.Initialize(targetRecipe);

      // The fields here are used without null checks, so all three must be assigned in the prefab.
      this.guestInfo.text = $"{targetRecipe.RewardedBy.Name} {"Lvl."} {targetRecipe.RewardedAt}";
      this.progressImage.fillAmount = targetRecipe.NormalizedFriendUnlockProgress;

      if (targetRecipe.NormalizedFriendUnlockProgress >= 1f) {
        this.progressText.text = LocalizationKeys.UnboxGift.Localized;
      } else {
        // For example, a friend at level 3 with RewardedAt 5 shows "Lvl. 3/5", and the bar is
        // filled from NormalizedFriendUnlockProgress.
        this.progressText.text = $"{"Lvl."} {targetRecipe.RewardedBy.Level}/{targetRecipe.RewardedAt}";
      }
    }

    public override bool MatchesStatus(Recipe targetRecipe) {
      return targetRecipe.IsLocked && targetRecipe.IsRewarded;
    }
  }
}
