/*
 * Shows a snapshot image rendered from a prefab and, when the watch-ad button is clicked, opens a
 * popup with that same image. The texture is rendered by the snapshot system on the first
 * Initialize and cached for later calls.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Snapshots.Camera;
using Pelsara.Jalribex.UI.Tablet.RecipeDetail;
using UnityEngine;
using UnityEngine.UI;
using Pelsara.Framework.UserInterface;

namespace Pelsara.Jalribex.UI.UIKit.Items.IngredientBags
{
    public class MysteryBagGUI : MonoBehaviour
    {
        [SerializeField]
        private RawImage shopBagImage;

        [SerializeField]
        private IngredientBagGUIs ingredientBagGuis;

        [SerializeField]
        private IngredientBagPackageShopGUI bagPackageShopGUI;

        [SerializeField]
        private Button watchAdButton;

        [SerializeField]
        private GameObject mysteryBagPrefab;

        [SerializeField]
        private MysteryBagPopupGUI mysteryBagPopupGUI;
        
        private Texture mysteryBagTexture;

        private ServiceReference<IWindowService> windowService;

        private void Awake()
        {
            // The listener is added once here, and all listeners are removed in OnDestroy.
            watchAdButton.onClick.AddListener(OnClick);
        }

        private void OnDestroy()
        {
            watchAdButton.onClick.RemoveAllListeners();
        }

        private Texture GetTexture()
        {
            // Renders only on first use. Later calls return the cached texture.
            if (mysteryBagTexture == null)
            {
                mysteryBagTexture = SnapshotSystem.Renderer.ShootPrefab(mysteryBagPrefab, SnapshotCameraLocationID.ProductDisplay, SnapshotSizes.IngredientQualityType);
            }

            return mysteryBagTexture;
        }
        
        private void OnClick()
        {
            // This passes the cached field directly rather than calling GetTexture, so Initialize
            // must run before the button is clicked.
            mysteryBagPopupGUI.Show(mysteryBagTexture);
        }

        public void Initialize()
        {
            shopBagImage.texture = GetTexture();
        }
    }
}
