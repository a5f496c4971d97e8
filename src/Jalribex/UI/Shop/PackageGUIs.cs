using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Shop
{
    /// <summary>
    /// The shop's packages, one card each, as the shop offers them now (the main promotion is
    /// shown apart by the shop window).
    /// </summary>
    public class PackageGUIs : ItemDictionaryGUI<Package, PackageGUI>
    {
        private static ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();

        /// <summary>
        /// Lists the packages again, after a purchase changed what is offered.
        /// </summary>
        public void Refresh()
        {
            Clear();
            Populate(spilService.Reference.Shop.InShopPackages);
            foreach (PackageGUI packageGUI in Items.Values)
            {
                packageGUI.SetDisplayType(PackageGUI.DisplayType.Small);
                packageGUI.SetDisplayAlignment(TextAlignment.Center);
            }
        }
    }
}
