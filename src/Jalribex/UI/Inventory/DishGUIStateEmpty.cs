/*
 * Lets the player start a new dish from an empty inventory slot. A click asks the tablet for a
 * recipe, and the chosen recipe is handled by OnNewRecipeSelected.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using Pelsara.Jalribex.UI.DishInventory;
    using UnityEngine.EventSystems;
    using Pelsara.Framework.Core.ServiceLocator;

    using Pelsara.Jalribex.General;
    using Pelsara.Jalribex.Gameplay.Products.Recipes;
    using Pelsara.Jalribex.UI.Tablet;
    using Pelsara.Jalribex.Gameplay.Locations.Camera;
    using Pelsara.Jalribex.Gameplay.Locations;
    using Pelsara.Jalribex.Camera;
 
    public class DishGUIStateEmpty : DishGUIState, IPointerClickHandler
    {
        private ServiceReference<RecipeService> recipeService = new ServiceReference<RecipeService>();
        private ServiceReference<Pelsara.Framework.UserInterface.IWindowService> windowService = new ServiceReference<Pelsara.Framework.UserInterface.IWindowService>();
        private ServiceReference<CameraController> cameraController = new ServiceReference<CameraController>();
        
        public void OnPointerClick(PointerEventData eventData)
        {
            // OnNewRecipeSelected runs later, only once the tablet reports a recipe.
            Tablet.SelectRecipe(OnNewRecipeSelected);
        }

        private void OnNewRecipeSelected(SelectedRecipe selectedRecipe)
        {
            // Starts cooking the chosen recipe, moves the camera to the sorting overview, and then
            // opens the main navigation window.
            AudioController.Play("menu_click_start_cooking");

            recipeService.Reference.StartNewRecipe(selectedRecipe);
            cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionOverviewIDs.Sorting);
            windowService.Reference.Open(Pelsara.Framework.UserInterface.WindowID.Main.Navigation);
        }
    }
}
