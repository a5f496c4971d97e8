namespace Pelsara.Jalribex.UI.Minigame
{
    /// <summary>
    /// Counting direction of a minigame timer.
    /// </summary>
    public enum TimerType
    {
        Decrease,   // From high to low numbers
        Increase    // From zero and up
    }
}
