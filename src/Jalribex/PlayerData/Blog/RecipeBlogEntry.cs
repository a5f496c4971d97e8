/*
 * Blog entry for a recipe, with its color theme taken from the recipe's cuisine.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.UIKit;
using Pelsara.Jalribex.Utils;

namespace Pelsara.Jalribex.PlayerData.Blog
{
  using UnityEngine;

  [System.Serializable]
  public class RecipeBlogEntry : BlogEntry
  {
    [SerializeField]
    private Recipe recipe;

    public RecipeBlogEntry(Recipe targetRecipe)
    {
      recipe = targetRecipe;
    }

    public Recipe Recipe
    {
      get { return recipe; }
    }

    public override BlogEntry.EntryType Type
    {
      get { return EntryType.Recipe; }
    }

    public override UiKitConfiguration.ColorTheme Theme
    {
      // Reads recipe.Cuisine, so a null recipe throws NullReferenceException here.
      get { return UiKitConfiguration.Instance.GetCuisineTheme(recipe.Cuisine); }
    }
  }
}
