/*
 * Concrete inline reward display for soft currency rewards, using the countable base.
 */
using UnityEngine;

namespace Pelsara.Jalribex.UI.Rewards.Inline
{
    public class InlineRewardGUISoftCurrency : CountableInlineRewardGUI<Pelsara.Jalribex.Rewards.SoftCurrencyReward>
    {
    }
}
