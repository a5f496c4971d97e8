using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.UI.Generic;

namespace Pelsara.Jalribex.UI.RewardAd
{
    /// <summary>
    /// Offers a reward video for a reason: whether one can be shown now, and the popup that asks
    /// the player to watch it. The callback gets whether the video was watched to the end; closing
    /// the popup counts as not watched.
    /// </summary>
    public class RewardAdGUIService : AutoRegisterService<RewardAdGUIService>
    {
        private ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();
        private ServiceReference<PopupWindowService> popupWindowService = new ServiceReference<PopupWindowService>();

        public bool GetIsRewardVideoAvailable(AdReason reason)
        {
            return spilService.Reference.Ads.GetIsRewardVideoAvailable(reason);
        }

        public void ShowRewardAdDialog(AdReason reason, string title, string description, string confirmText, Action<bool> callback)
        {
            popupWindowService.Reference.ShowPopup(title, description, confirmText, string.Empty,
                () => spilService.Reference.Ads.ShowRewardVideoAd(reason, success => callback(success)),
                () => callback(false));
        }
    }
}
