/*
 * Click target that forwards pointer clicks to a callback given in Initialize. It does nothing
 * until Initialize is called.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class InventorySelectGUI : MonoBehaviour, IPointerClickHandler
    {
        private Action pointerClickCallback;

        public void Initialize(Action pointerClickCallback)
        {
            this.pointerClickCallback = pointerClickCallback;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if(pointerClickCallback != null)
            {
                pointerClickCallback();
            }
        }
    }
}
