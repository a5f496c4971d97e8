/*
 * Forwards Unity pointer clicks on this object to the callback given to Initialize; clicks before
 * Initialize, or with a null callback, do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.DinnerPartySelect
{
	public class DinnerPartySelectGUI : MonoBehaviour, IPointerClickHandler
	{
		private Action pointerClickCallback;
	
		public void Initialize(Action pointerClickCallback)
		{
			this.pointerClickCallback = pointerClickCallback;
		}
		
		public void OnPointerClick(PointerEventData eventData)
		{
			if (pointerClickCallback != null)
			{
				pointerClickCallback();
			}
		}
	}
}
