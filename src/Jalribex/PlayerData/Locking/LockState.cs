/*
 * Two lock states; Locked, value 0, is what a default LockState holds.
 */
namespace Pelsara.Jalribex.PlayerData.Locking
{
    public enum LockState
    {
        Locked,
        Unlocked,
    }
}
