/*
 * Whether a timer starts running or paused; Running, value 0, is the default.
 */
namespace Pelsara.Jalribex.Timers
{
    public enum InitialTimerState
    {
        Running,
        Paused
    }
}
