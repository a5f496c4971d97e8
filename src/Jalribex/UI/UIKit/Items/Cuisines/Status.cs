namespace Pelsara.Jalribex.UI.UIKit.Items.Cuisines
{
    /// <summary>
    /// Progress is set explicitly to 3, so its stored value stays fixed if members are reordered.
    /// </summary>
    public enum Status
    {
        /// <summary>No state yet</summary>
        None,
        /// <summary>Product discounted in X minutes and is buyable at time of opening store</summary>
        Available,
        /// <summary>Is expensive and will never be buyable</summary>
        Unavailable,
        /// <summary>Will be buyable in X minutes at time of opening store</summary>
        Progress = 3,
    }
}
