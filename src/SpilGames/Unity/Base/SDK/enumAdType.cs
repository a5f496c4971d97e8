namespace SpilGames.Unity.Base.SDK
{
    /// <summary>
    /// Unknown is the fallback for ad types that are not recognised.
    /// </summary>
    public enum enumAdType
    {
        RewardVideo,
        Interstitial,
        MoreApps,
        Unknown
    }
}
