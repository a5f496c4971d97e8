using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.IngredientBags
{
    /// <summary>
    /// An ingredient bag to cook with: its quality's name and how many the player owns, with a
    /// toggle in the bags' group. A bag the player owns none of can be bought instead of picked.
    /// </summary>
    public class IngredientBagGUI : MonoBehaviour, IItemGUI<IngredientBagItem>
    {
        [SerializeField]
        private Toggle toggle;

        [SerializeField]
        private Text nameText;

        [SerializeField]
        private Text countText;

        [SerializeField]
        private Button buyButton;

        [SerializeField]
        private IngredientBagPackageShopGUI packageShopGUI;

        private IngredientBagItem bag;

        public Toggle Toggle { get { return toggle; } }

        // The tutorial points at the bag's toggle under this name.
        public Toggle ToggleButton { get { return toggle; } }

        public IngredientBagItem Bag { get { return bag; } }

        private IngredientBagGUIs Owner
        {
            get { return GetComponentInParent<IngredientBagGUIs>(); }
        }

        public void Initialize(IngredientBagItem targetItem)
        {
            bag = targetItem;
            toggle.group = Owner.ToggleGroup;
            toggle.onValueChanged.RemoveAllListeners();
            toggle.isOn = false;
            toggle.onValueChanged.AddListener(isOn => Owner.DispatchOnTogglesChangedEvent(this));
            buyButton.onClick.RemoveAllListeners();
            buyButton.onClick.AddListener(() => packageShopGUI.Show(bag, () => Refresh(true)));
            nameText.text = bag.QualityType.DisplayName;
            Refresh(true);
        }

        public void OnShow()
        {
        }

        /// <summary>
        /// Shows the owned count; only a bag the player owns can be picked, and only while the
        /// bags are interactive, when a bag without stock offers to be bought.
        /// </summary>
        public void Refresh(bool interactive)
        {
            int owned = bag.OwnedCount;
            countText.text = owned.ToString();
            toggle.interactable = interactive && owned > 0;
            if (owned == 0 && toggle.isOn)
            {
                toggle.isOn = false;
            }
            buyButton.gameObject.SetActive(interactive && owned == 0 && bag.SingleItemPackage != null);
        }
    }
}
