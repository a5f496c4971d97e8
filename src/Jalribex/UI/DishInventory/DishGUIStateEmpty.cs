/*
 * Shown for Empty slots, inheriting the base state. Clicking it opens the tablet's recipe picker.
 * When the player picks a recipe, a sound plays, the recipe service starts cooking it, and the
 * main navigation window opens.
 */
#region Using Directives


using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Tablet;

using UnityEngine.EventSystems;

#endregion

namespace Pelsara.Jalribex.UI.DishInventory
{
  public class DishGUIStateEmpty : DishGUIState, IPointerClickHandler
  {
    #region Fields

    private ServiceReference<RecipeService> recipeService;

    private ServiceReference<IWindowService> windowService;

    #endregion

    #region IPointerClickHandler implementation

    /// <summary>
    /// Called by the EventSystem when this object is clicked.
    /// </summary>
    /// <param name="eventData">Current event.</param>
    public void OnPointerClick(PointerEventData eventData)
    {
      // The picker reports the player's choice through OnNewRecipeSelected.
      Tablet.Tablet.SelectRecipe(this.OnNewRecipeSelected, string.Empty, false);
    }

    #endregion

    private void OnNewRecipeSelected(SelectedRecipe selectedRecipe)
    {
      AudioController.Play("menu_click_start_cooking");

      // Cooking starts before the navigation window opens.
      this.recipeService.Reference.StartNewRecipe(selectedRecipe);
      this.windowService.Reference.Open(WindowID.Main.Navigation);
    }
  }
}
