/*
 * Seven contexts a reward box is used in; DinnerParty, value 0, is the default.
 */
namespace Pelsara.Jalribex.Rewards
{
    public enum RewardBoxUsage
    {
        DinnerParty, 
        Quest, 
        Shop, 
        Achievements,
        Guest, 
        Ads,
        Gift
    }
}
