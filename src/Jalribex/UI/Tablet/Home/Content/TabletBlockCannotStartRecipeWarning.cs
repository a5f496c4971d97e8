/*
 * Warning block that is visible only while a dinner party is running or the recipe service refuses
 * a new recipe, checked each time the window loads.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Loading;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	public class TabletBlockCannotStartRecipeWarning : TabletBlockBase, IOnWindowLoaded
	{
		private ServiceReference<RecipeService> recipeService = new ServiceReference<RecipeService>();
		private ServiceReference<DinnerPartyService> dinnerPartyService = new ServiceReference<DinnerPartyService>();
		
		#region IPointerClickHandler implementation
		/// <summary>
		/// Overridden with an empty body, so clicks on the warning play no sound.
		/// </summary>
		public override void OnPointerClick( PointerEventData eventData )
		{

		}
		#endregion
		
		#region IOnWindowLoaded implementation
		public void OnWindowLoaded()
		{
			gameObject.SetActive( dinnerPartyService.Reference.IsRunningDinnerParty || !recipeService.Reference.CanStartNewRecipe );
		}
		#endregion
	}
}
