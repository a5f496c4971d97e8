using Pelsara.Jalribex.Rewards;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Rewards.Inline
{
    /// <summary>
    /// A reward box's contents in one line: each reward is shown by the first entry that can show
    /// it, and the entries without a reward are hidden. The currency entries' icons are where the
    /// coins fly from when the box is obtained.
    /// </summary>
    public class InlineRewardBoxGUI : MonoBehaviour
    {
        [SerializeField]
        private InlineRewardGUI[] entries = new InlineRewardGUI[0];

        [SerializeField]
        private InlineRewardGUISoftCurrency softCurrency;

        [SerializeField]
        private InlineRewardGUIHardCurrency hardCurrency;

        private RewardBox rewardBox;

        public RewardBox RewardBox { get { return rewardBox; } }

        public Transform SoftCurrencyIcon { get { return softCurrency.Icon; } }

        public Transform HardCurrencyIcon { get { return hardCurrency.Icon; } }

        public void SetRewardBox(RewardBox targetRewardBox)
        {
            rewardBox = targetRewardBox;
            foreach (InlineRewardGUI entry in entries)
            {
                entry.gameObject.SetActive(false);
            }

            foreach (Reward reward in rewardBox.Rewards)
            {
                foreach (InlineRewardGUI entry in entries)
                {
                    if (!entry.gameObject.activeSelf && entry.CanDisplay(reward))
                    {
                        entry.Display(reward);
                        entry.gameObject.SetActive(true);
                        break;
                    }
                }
            }
        }
    }
}
