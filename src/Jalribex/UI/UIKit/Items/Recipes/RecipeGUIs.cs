/*
 * Keeps the recipe tiles of a list keyed by Recipe and hands each new tile the selection callback.
 * It also plays the entry animation for every tile once the window has finished loading.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.UserInterface.Transitions;
using Pelsara.Framework.UserInterface.Windows;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Loading;

namespace Pelsara.Jalribex.UI.UIKit.Items.Recipes {
  public class RecipeGUIs : AnimatedItemDictionaryGUI<Recipe, RecipeGUI>, IOnWindowLoaded {
    private Action<Recipe> onRecipeSelectedCallback;

    public void Populate(IList<Recipe> collection, Action<Recipe> targetOnSelectCallback) {
      // The callback is stored before base.Populate, so any AddItem call made during population
      // wires the new tile to it.
      this.onRecipeSelectedCallback = targetOnSelectCallback;
      base.Populate(collection);
    }

    public override RecipeGUI AddItem(Recipe itemId) {
      var recipeGUI = base.AddItem(itemId);
      // The callback is applied after base.AddItem, so it is set after any clearing done while the
      // tile is created.
      recipeGUI.SetClickCallback(this.onRecipeSelectedCallback);
      return recipeGUI;
    }

    /// <summary>
    /// Searches the items linearly and returns null when no tile is keyed by that recipe.
    /// </summary>
    public RecipeGUI GetRecipeGUIOfType(Recipe cuisine) {
      foreach (var item in this.Items) {
        if (item.Key == cuisine) { return item.Value; }
      }

      return null;
    }

        public void OnWindowLoaded() {
            AnimateAll();
        }
    }
}
