/*
 * The framework's SubPrefab specialized for InlineRewardBoxGUI, with no members added.
 */
using Pelsara.Framework.SubPrefab;

namespace Pelsara.Jalribex.UI.Rewards.Inline
{
    public class InlineRewardBoxGUISubPrefab : SubPrefab<InlineRewardBoxGUI>
    {
    }
}
