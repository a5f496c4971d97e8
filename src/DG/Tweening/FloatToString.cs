/*
 * Delegate that turns a float into display text, leaving the formatting to the caller.
 */
namespace DG.Tweening
{
    public delegate string FloatToString(float number);
}
