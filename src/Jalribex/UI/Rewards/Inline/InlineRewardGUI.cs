using Pelsara.Jalribex.Rewards;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Rewards.Inline
{
    /// <summary>
    /// One reward of a box shown in a line: each kind of reward has its own entry, which says
    /// whether it shows a given reward and then shows it.
    /// </summary>
    public abstract class InlineRewardGUI : MonoBehaviour
    {
        public abstract bool CanDisplay(Reward reward);

        public abstract void Display(Reward reward);
    }
}
