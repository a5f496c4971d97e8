/*
 * Drives one recipe tile that holds several RecipeGUIStatus children, each claiming the recipes
 * its MatchesStatus accepts. Initialize clears all statuses, initializes every matching one, then
 * activates only the first match in child order. Clicks on unlocked recipes play a sound and hand
 * the recipe to the callback set through SetClickCallback. Because Clear drops that callback, it
 * has to be set after Initialize.
 */
using System;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.UIKit.Items.Recipes {
  public class RecipeGUI : MonoBehaviour, IItemGUI<Recipe>, IPointerClickHandler {
    [SerializeField]
    private RecipeGUIStatus[] guiStatuses;

    private Recipe recipe;
    private RecipeGUIStatus currentGUIStatus;
    private Action<Recipe> onRecipeCallback;

    /// <summary>
    /// Outside play mode the children are fetched again on every access, so statuses added or
    /// removed in the editor are always picked up. In play mode the lookup happens once, when the
    /// field is still null.
    /// </summary>
    private RecipeGUIStatus[] GUIStatuses {
      get {
        if (guiStatuses == null || Application.isPlaying == false) {
          guiStatuses = GetComponentsInChildren<RecipeGUIStatus>(true);
        }

        return guiStatuses;
      }
    }

    public void Initialize(Recipe targetItem) {
      Clear();

      this.recipe = targetItem;
      // Opening the tile counts as the player seeing the recipe as unlocked, and the flag is
      // written only when it is not already set.
      if (this.recipe.UserHasSeenAsUnlocked == false) {
        this.recipe.SetUserHasSeenAsUnlocked(true);
      }

      this.InitializeStatuses(this.recipe);
      this.UpdateStatus();
    }

    public void OnShow() { }

    public void Clear() {
      for (var i = 0; i < this.GUIStatuses.Length; i++) {
        var status = this.GUIStatuses[i];
        status.Deactivate();
      }

      this.onRecipeCallback = null;
    }

    private void UpdateStatus() {
      if (this.currentGUIStatus != null) {
        this.currentGUIStatus.Deactivate();
      }

      // More than one status can match. A recipe that is locked and rewarded satisfies both
      // LockedByFriend and Unavailable, and both get initialized, but only whichever comes first
      // among the children is activated.
      for (var i = 0; i < this.GUIStatuses.Length; i++) {
        var status = this.GUIStatuses[i];
        if (status.MatchesStatus(this.recipe)) {
          this.currentGUIStatus = status;
          this.currentGUIStatus.Activate();
          break;
        }
      }
    }

    private void InitializeStatuses(Recipe targetRecipe) {
      for (var i = 0; i < this.GUIStatuses.Length; i++) {
        var status = this.GUIStatuses[i];
        if (status.MatchesStatus(targetRecipe)) {
          status.Initialize(targetRecipe);
        }
      }
    }

    public void SetClickCallback(Action<Recipe> targetOnRecipeCallback) {
      this.onRecipeCallback = targetOnRecipeCallback;
    }

    public void OnPointerClick(PointerEventData eventData) {
      // Locked recipes swallow the click with no sound. Recipes that still need a utensil are not
      // locked, so they do pass through.
      if (this.recipe.IsLocked) {
        return;
      }

      AudioController.Play("menu_general_button_select");

      if (this.onRecipeCallback != null) {
        this.onRecipeCallback(this.recipe);
      }
    }
  }
}
