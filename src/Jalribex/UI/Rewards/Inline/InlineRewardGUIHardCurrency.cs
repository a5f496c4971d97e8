namespace Pelsara.Jalribex.UI.Rewards.Inline
{
    /// <summary>
    /// All behavior comes from the countable base, specialized for HardCurrencyReward.
    /// </summary>
    public class InlineRewardGUIHardCurrency : CountableInlineRewardGUI<Pelsara.Jalribex.Rewards.HardCurrencyReward>
    {
    }
}
