/*
 * Shared base for utensil slot states. It shows the utensil's name and icon and looks up the
 * utensils tab of the inventory window, so that click-handling subclasses can report selections to
 * it.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using UnityEngine;
    using UnityEngine.UI;

    using Pelsara.Jalribex.Gameplay.Utensils;
    using Pelsara.Jalribex.UI.UIKit;

    public class InventoryUtensilGUIState : GUIState<BuyableUtensil, BuyableUtensil.State>
    {
        [SerializeField]
        private Text title = null;

        [SerializeField]
        private RawImage productIcon = null;

        protected UtensilsInventory utensilsInventory;

        public override void Initialize(BuyableUtensil targetItem)
        {
            base.Initialize(targetItem);

            title.text = targetItem.DisplayName; 

            // The icon texture is loaded on demand before it is read.
            if (!targetItem.GUITexture.IsLoaded)
            {
                targetItem.GUITexture.Load();
            }
            productIcon.texture = targetItem.GUITexture.Texture;

            // The result is cast to InventoryWindow so the utensils category can be fetched by its
            // enum index.
            var window = Pelsara.Framework.UserInterface.WindowID.Main.Inventory.GetWindow().Open() as Pelsara.Jalribex.UI.Inventory.InventoryWindow;

            // Null if the Utensils entry is not a UtensilsInventory.
            utensilsInventory = window.GetCategory(InventoryCategory.Type.Utensils) as UtensilsInventory;
        }
    }
}
