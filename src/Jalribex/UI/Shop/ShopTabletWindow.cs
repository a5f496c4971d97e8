using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Localizations;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Shop
{
    /// <summary>
    /// The tablet's shop: the main promotion in a big card when there is one, and below it the
    /// other packages on offer; a card's click opens the buy popup.
    /// </summary>
    public class ShopTabletWindow : TabletContentWindow, IOnWindowShow
    {
        private static ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();

        [SerializeField]
        private PackageGUISubPrefab mainPromotion;

        [SerializeField]
        private PackageGUIs packageGuis;

        protected override LocalizationKey WindowTitleLocalizationKey
        {
            get { return LocalizationKeys.TabletWindowShop; }
        }

        public void OnWindowShow()
        {
            Package promotion = spilService.Reference.Shop.MainPromotionPackage;
            mainPromotion.Instance.gameObject.SetActive(promotion != null);
            if (promotion != null)
            {
                mainPromotion.Instance.Initialize(promotion);
                mainPromotion.Instance.SetDisplayType(PackageGUI.DisplayType.Big);
            }
            packageGuis.Refresh();
        }
    }
}
