/*
 * Recipe block whose click plays the shared sound and asks the tablet to show its recipe view;
 * hiding the window stops any highlight running on it.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Loading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	public class TabletBlockRecipe : TabletBlockBase, IOnWindowLoaded, IOnWindowHide
	{
		private ServiceReference<CameraController> cameraController = new ServiceReference<CameraController>();
		private ServiceReference<RecipeService> recipeService = new ServiceReference<RecipeService>();
		
		[SerializeField]
		private NotificationIconGUI notificationIcon = null;
		
		#region IPointerClickHandler implementation
		public override void OnPointerClick( PointerEventData eventData )
		{
			base.OnPointerClick(eventData);
			global::Pelsara.Jalribex.UI.Tablet.Tablet.ShowRecipe();
		}
		#endregion
		
		/// <summary>
		/// After the cooking sound, starts the chosen recipe, moves the camera to the sorting
		/// overview and then opens the navigation window.
		/// </summary>
		private void OnRecipeSelected( SelectedRecipe recipe )
		{
			AudioController.Play( "menu_click_start_cooking" );
			recipeService.Reference.StartNewRecipe( recipe );
			
			cameraController.Reference.MoveToCameraID( LocationID.CameraIDs.SectionOverviewIDs.Sorting );
			
			windowService.Reference.Open( WindowID.Main.Navigation );
		}
		
		#region IOnWindowLoaded implementation
		public void OnWindowLoaded()
		{

		}
		#endregion
		
		#region IOnWindowHide implementation
		/// <summary>
		/// Stops the highlight so it does not keep running while the window is hidden; Rewind
		/// leaves the block at its starting transform.
		/// </summary>
		public void OnWindowHide()
		{
			ToggleHighlight( false );
		}
		#endregion
	}
}
