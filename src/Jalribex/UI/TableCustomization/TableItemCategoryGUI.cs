/*
 * Shows a category's button. Initialize sets the icon from the category and clears the selection,
 * so every newly initialized button starts unselected. The highlight object's own active flag is
 * the selection state: Select writes it and IsSelected reads it back.
 */
namespace Pelsara.Jalribex.UI.TableCustomization
{
    using System;
    using Pelsara.Jalribex.TableVisuals;
    using Pelsara.Jalribex.UI.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// A category's button: its icon, and a highlight while it is the selected category.
    /// </summary>
    public class TableItemCategoryGUI : InteractableItemGUI<TableItemCategory>
    {
        [SerializeField]
        private Image icon;

        [SerializeField]
        private GameObject selectedHighlight;

        public bool IsSelected { get { return selectedHighlight.activeSelf; } }

        public override void Initialize(TableItemCategory targetItem, Action<TableItemCategory> targetPointerClickCallback)
        {
            base.Initialize(targetItem, targetPointerClickCallback);
            icon.sprite = targetItem.Icon;
            Select(false);
        }

        public void Select(bool selected)
        {
            selectedHighlight.SetActive(selected);
        }
    }
}
