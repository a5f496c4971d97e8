// Spil Games SDK (SpilGames.Unity.Base.SDK), the file that came with the project, moved here from src/SpilGames so the SDK stand-in's ad events and the game share one type.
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
