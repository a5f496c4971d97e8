/*
 * Balloon styles; Speech, value 0, is the default, and SpeechInTablet is a separate third style.
 */
namespace Pelsara.Jalribex.UI.TextBalloons {
    public enum TextBalloonType {
        Speech,
        Dream,
        SpeechInTablet
    }
}
