/*
 * Base for a clickable UI element tied to one item value: Initialize stores the item and a
 * callback, and each pointer click on the element passes the stored item to that callback.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Generic
{
    public abstract class InteractableItemGUI<ItemIDType> : MonoBehaviour, IPointerClickHandler
    {
        #region Private Fields

        protected Action<ItemIDType> pointerClickCallback;

        protected ItemIDType item;

        #endregion

        #region Public Properties

        public ItemIDType Item { get { return item; } }

        #endregion

        #region Public Methods

        public virtual void Initialize(ItemIDType targetItem, Action<ItemIDType> targetPointerClickCallback)
        {
            item = targetItem;
            pointerClickCallback = targetPointerClickCallback;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // With no callback set, or after Initialize was given null, clicks do nothing.
            if (pointerClickCallback != null)
            {
                pointerClickCallback(item);
            }
        }

        #endregion
    }
}
