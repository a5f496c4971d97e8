/*
 * Placement options for the Sara UI and its text box; Right and Left, each value 0, are the
 * defaults.
 */
namespace Pelsara.Jalribex.UI.Sara {
    public enum SaraUIPositionType {
        Right,
        Left,
        Intro,
    }

    public enum SaraUITextboxPosition {
        Left,
        Center,
        Right
    }
}
