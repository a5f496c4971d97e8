/*
 * Opens the blog window when clicked; unlike the TabletBlockBase blocks it plays no click sound
 * and holds its own window service reference.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	public class TabletBlockBlogProgress : MonoBehaviour, IPointerClickHandler
	{
		private ServiceReference<IWindowService> windowService;
		
		#region IPointerClickHandler implementation
		public void OnPointerClick( PointerEventData eventData )
		{
			windowService.Reference.Open( WindowID.Main.Blog );
		}
		#endregion
	}
}
