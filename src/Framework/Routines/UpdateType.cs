/*
 * Names three update phases: normal, fixed and end of frame.
 */
namespace Pelsara.Framework.Routines
{
	public enum UpdateType {
		Normal, Fixed, EndOfFrame
	}
}
