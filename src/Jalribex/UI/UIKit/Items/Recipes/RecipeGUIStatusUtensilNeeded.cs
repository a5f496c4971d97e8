/*
 * Shows an unlocked recipe that depends on a utensil the player does not own. It takes part in
 * window loading: it adds the utensil's GUI texture to the loadables list, and once the window has
 * loaded it assigns that texture to the raw image.
 */
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Recipes {
  public class RecipeGUIStatusUtensilNeeded : RecipeGUIStatus {
    [SerializeField]
    private RawImage utensilImage;

    public override bool MatchesStatus(Recipe targetRecipe) {
      return targetRecipe.IsLocked == false && targetRecipe.DependsOnUtensil != null && targetRecipe.DependsOnUtensil.IsOwned == false;
    }

    public override void OnGetLoadables(IList<ILoadable> loadables) {
      base.OnGetLoadables(loadables);

      // Nothing is requested or assigned until a recipe has been set, so instances that never
      // received a recipe take part safely.
      if (this.recipe == null) {
        return;
      }

      if (this.recipe.DependsOnUtensil != null) {
        // The texture is queued here so that it is already loaded by the time OnWindowLoaded reads
        // GUITexture.Texture.
        loadables.Add(this.recipe.DependsOnUtensil.GUITexture);
      }
    }

    public override void OnWindowLoaded() {
      base.OnWindowLoaded();

      if (this.recipe == null) {
        return;
      }

      if (this.recipe.DependsOnUtensil) {
        this.utensilImage.texture = this.recipe.DependsOnUtensil.GUITexture.Texture;
      }
    }
  }
}
