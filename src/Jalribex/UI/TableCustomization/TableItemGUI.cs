namespace Pelsara.Jalribex.UI.TableCustomization
{
    using System;
    using Pelsara.Jalribex.TableVisuals;
    using Pelsara.Jalribex.UI.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// One item of the category shown: its picture and name, a toggle that is on for the item
    /// picked, and marks for a locked item and for one still to be bought.
    /// </summary>
    public class TableItemGUI : InteractableItemGUI<TableItem>
    {
        [SerializeField]
        private Toggle toggle;

        [SerializeField]
        private RawImage picture;

        [SerializeField]
        private Text nameText;

        [SerializeField]
        private GameObject lockedIcon;

        [SerializeField]
        private GameObject purchasableIcon;

        public Toggle Toggle { get { return toggle; } }

        public override void Initialize(TableItem targetItem, Action<TableItem> targetPointerClickCallback)
        {
            base.Initialize(targetItem, targetPointerClickCallback);
            toggle.isOn = false;
            picture.texture = targetItem.GUITexture;
            nameText.text = targetItem.DisplayName;
            UpdateState();
        }

        /// <summary>
        /// Shows whether the item is locked, or unlocked and still to be bought.
        /// </summary>
        public void UpdateState()
        {
            bool locked = item.IsLocked;
            lockedIcon.SetActive(locked);
            purchasableIcon.SetActive(!locked && item.ShopItem != null && !item.ShopItem.IsOwned);
        }
    }
}
