/*
 * Delegate that turns an int into display text, leaving the formatting to the caller.
 */
namespace DG.Tweening
{
    public delegate string IntToString(int number);
}
