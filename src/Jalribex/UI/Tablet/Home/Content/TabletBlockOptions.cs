/*
 * Plays the shared click sound and then opens the options window.
 */
using Pelsara.Framework.UserInterface;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	public class TabletBlockOptions : TabletBlockBase
	{
		#region IPointerClickHandler implementation
		public override void OnPointerClick( PointerEventData eventData )
		{
			base.OnPointerClick(eventData);
			windowService.Reference.Open( WindowID.Main.Options );
		}
		#endregion
	}
}
