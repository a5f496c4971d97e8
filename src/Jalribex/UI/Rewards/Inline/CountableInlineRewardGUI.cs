using Pelsara.Jalribex.Rewards;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Rewards.Inline
{
    /// <summary>
    /// The entry for a kind of reward that comes in an amount: its icon and how many.
    /// </summary>
    public class CountableInlineRewardGUI<TReward> : InlineRewardGUI where TReward : Reward
    {
        [SerializeField]
        private Text countText;

        [SerializeField]
        private Transform icon;

        public Transform Icon { get { return icon; } }

        public override bool CanDisplay(Reward reward)
        {
            return reward is TReward;
        }

        public override void Display(Reward reward)
        {
            countText.text = reward.Count.ToString();
        }
    }
}
