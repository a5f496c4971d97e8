/*
 * Two tablet color themes; Green, value 0, is the default.
 */
namespace Pelsara.Jalribex.UI.Tablet {
    public enum Theme {
        Green,
        Magenta,
    }
}
