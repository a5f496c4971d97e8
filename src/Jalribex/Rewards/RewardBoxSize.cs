/*
 * Five reward box kinds; Small, value 0, is the default.
 */
namespace Pelsara.Jalribex.Rewards
{
    public enum RewardBoxSize
    {
        Small,
        Medium,
        Large,
        SingleItem,
        Guest
    }
}
