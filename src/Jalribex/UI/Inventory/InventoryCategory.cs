/*
 * Base class for one inventory tab together with its category button. The button reports clicks to
 * the owner's callback. Show and Hide turn the tab's object on or off and tint the icon with the
 * selected color or white. Subclasses may change the background width fraction the window animates
 * to.
 */
using System;
using Pelsara.Framework.UserInterface;

namespace Pelsara.Jalribex.UI.Inventory
{
    using UnityEngine;
    using UnityEngine.UI;

    public class InventoryCategory : MonoBehaviour
    {
        /// <summary>
        /// The enum values are used as indices into the inventory window's categories array, so
        /// Dishes is 0 and Utensils is 1.
        /// </summary>
        public enum Type { Dishes, Utensils }

        [SerializeField]
        private Button categoryButton = null;
        [SerializeField]
        private Image icon = null;
        [SerializeField]
        private Color selectedColor;

        private Action<InventoryCategory> onSelect;

        /// <summary>
        /// Fraction of the window width that the background stretches to. 1.0 fills it.
        /// </summary>
        public virtual float BackgroundSize { get { return 1.0f; } }

        public virtual void Initialize(Action<InventoryCategory> onSelect)
        {
            this.onSelect = onSelect;

            // Adds a new listener each time it is called, so Initialize is called once per
            // category.
            categoryButton.onClick.AddListener(OnClickCategroy);
        }

        public virtual void Show()
        {
            gameObject.SetActive(true);

            SetIcon(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);

            SetIcon(false);
        }

        private void OnClickCategroy()
        {
            // Does nothing when no callback was given.
            if(onSelect != null)
            {
                onSelect(this);
            }
        }

        private void SetIcon(bool selected)
        {
            if (selected)
            {
                icon.color = selectedColor;
            }
            else
            {
                icon.color = UnityEngine.Color.white;
            }
        }
    }
}
