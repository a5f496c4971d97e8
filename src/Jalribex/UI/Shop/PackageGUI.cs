/*
 * Shop tile for one package: it shows the package name, texture, discount badge, single-unit price
 * and one row per sub-prefab slot for its contents. Ingredient bag items are left out of the
 * regular rows and summed into one extra row after them, if a slot remains. Clicking the tile
 * opens the shared buy popup for one unit and refreshes the package list on success. As a window
 * loadable it adds the package texture to the window's load list and assigns the texture once
 * loading ends.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Backend.Daltavik.PackageEntries;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.ObjectRenderer;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Loading;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CurrencyPackageEntry = Pelsara.Jalribex.Backend.Daltavik.PackageEntries.CurrencyPackageEntry;
using ItemPackageEntry = Pelsara.Jalribex.Backend.Daltavik.PackageEntries.ItemPackageEntry;

namespace Pelsara.Jalribex.UI.Shop
{
    public class PackageGUI : MonoBehaviour, IItemGUI<Package>, IPointerClickHandler, IOnWindowGetLoadables, IOnWindowLoaded
    {
        private static ServiceReference<PopupWindowService> popupWindowService = new ServiceReference<PopupWindowService>();

        private static ServiceReference<IObjectRenderToTextureService> objectRenderToTextureService =
            new ServiceReference<IObjectRenderToTextureService>();

        [SerializeField]
        private PackageGUIs packageGuis;

        [SerializeField]
        private LayoutElement layoutElement;

        [SerializeField]
        private Image headerImage;

        [SerializeField]
        private Image bottonImage;

        [SerializeField]
        private Text title;

        [SerializeField]
        private RawImage rawImage;

        [SerializeField]
        private GameObject discountGameObject;

        [SerializeField]
        private Text discountText;

        [SerializeField]
        private PackageEntryGUISubPrefab[] packageEntryGUISubPrefabs;

        [SerializeField]
        private PriceGUI priceGUI;

        [SerializeField]
        private RectTransform itemDisplay;

        /// <summary>
        /// Set by Initialize; the window hooks skip their work while it is null.
        /// </summary>
        private Package package;
        

        public enum DisplayType
        {
            Small,
            Big,
        }

        public void Initialize(Package targetItem)
        {
            this.package = targetItem;

            HideAll();
            title.text = package.DisplayName;

            // Loads on demand when Initialize runs before the window load; OnWindowLoaded assigns
            // the texture again.
            if (!targetItem.AnimatedTexture.IsLoaded)
            {
                targetItem.AnimatedTexture.Load();
            }

            rawImage.texture = targetItem.AnimatedTexture.Texture;

            discountGameObject.SetActive(package.HasPromotion);
            // Set even when the badge is hidden; a label of 20 shows "-20%".
            discountText.text = "-" + package.PromotionLabel + "%";

            priceGUI.SetPrice(package.Price, 1);

            if (package.Entries.Count > 0)
            {
                SetupPackageEntryGUIs();
            }
        }

        public void OnShow()
        {
        }

        private void SetupPackageEntryGUIs()
        {
            // Next free row; it advances only for entries that get a row.
            int currentIndex = 0;
            for (var i = 0; i < package.Entries.Count; i++)
            {
                var extendedItem = package.Entries[i] as ItemPackageEntry;
                if (extendedItem != null)
                {
                    // Ingredient bags are counted in the second pass instead.
                    if (extendedItem.Item is IngredientBagItem)
                    {
                        continue;
                    }
                }

                var packageEntry = package.Entries[i];
                var component = packageEntryGUISubPrefabs[currentIndex];
                component.Instance.Initialize(packageEntry);
                currentIndex++;

                // Stops once every row is used, so any further entries are not shown.
                if (packageEntryGUISubPrefabs.Length <= currentIndex)
                {
                    break;
                }
            }

            // Sums bag counts across entries, e.g. two bag entries of 3 and 2 give one row showing
            // 5.
            int IngredientBagsCounter = 0;
            for (int i = 0; i < package.Entries.Count; i++)
            {
                var packageEntry = package.Entries[i] as ItemPackageEntry;
                if (packageEntry == null)
                {
                    continue;
                }
                
                if (!(packageEntry.Item is IngredientBagItem))
                {
                    continue;
                }

                IngredientBagsCounter += packageEntry.Count;
            }

            // Shown only if a row is left after the other entries.
            if (IngredientBagsCounter > 0 && currentIndex < packageEntryGUISubPrefabs.Length)
            {
                var component = packageEntryGUISubPrefabs[currentIndex];
                
                component.Instance.Initialize(PackageEntryIconType.IngredientBag, IngredientBagsCounter);
            }
        }

        private void HideAll()
        {
            // Hides every row so rows from an earlier package do not linger when this one has
            // fewer entries.
            for (int i = 0; i < packageEntryGUISubPrefabs.Length; i++)
            {
                var packageEntryGUISubPrefab = packageEntryGUISubPrefabs[i];

                packageEntryGUISubPrefab.Instance.gameObject.SetActive(false);
            }
        }
        
        public void SetDisplayType(DisplayType targetType)
        {
            switch (targetType)
            {
                case DisplayType.Big:
                    // Big sets fixed width and height; Small sets width and flexible height.
                    layoutElement.preferredWidth = 800;
                    layoutElement.preferredHeight = 800;
                    return;
                case DisplayType.Small:
                    layoutElement.preferredWidth = 390;
                    layoutElement.flexibleHeight = 377;
                    return;
            }
            // Values outside the enum reach this line and throw.
            throw new System.ArgumentOutOfRangeException("targetType", targetType, null);
        }
        
        public void SetDisplayAlignment(TextAlignment targetAlignment)
        {
            // Left and Right shift the item display by 18% of the parent width while keeping its
            // full width; Center fills the parent; other values leave it unchanged.
            switch (targetAlignment)
            {
                case TextAlignment.Left:
                    itemDisplay.anchorMin = new Vector2(-0.18f, itemDisplay.anchorMin.y);
                    itemDisplay.anchorMax = new Vector2(0.82f, itemDisplay.anchorMax.y);
                    break;
                
                case TextAlignment.Center:
                    itemDisplay.anchorMin = new Vector2(0f, itemDisplay.anchorMin.y);
                    itemDisplay.anchorMax = new Vector2(1f, itemDisplay.anchorMax.y);
                    break;
                
                case TextAlignment.Right:
                    itemDisplay.anchorMin = new Vector2(0.18f, itemDisplay.anchorMin.y);
                    itemDisplay.anchorMax = new Vector2(1.18f, itemDisplay.anchorMax.y);
                    break;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Opens the buy popup for one unit; packageGuis.Refresh runs after a successful
            // purchase.
            SingletonBehaviour<BuyPopupWindow>.Instance.Show(new BuyPopupWindow.PurchaseInfo(
                package,
                1,
                string.Empty,
                package.DisplayName,
                TrackLocation.Shop,
                packageGuis.Refresh,
                null,
                null));
        }

        public void OnGetLoadables(IList<ILoadable> loadables)
        {
            if (package != null)
            {
                // Lets the window load the texture together with its other loadables.
                loadables.Add(package.AnimatedTexture);
            }
        }

        public void OnWindowLoaded()
        {
            if (package != null)
            {
                // Assigned again after the window's loadables finish, so the image shows the
                // loaded texture.
                rawImage.texture= package.AnimatedTexture.Texture;
            }
        }
    }
}
