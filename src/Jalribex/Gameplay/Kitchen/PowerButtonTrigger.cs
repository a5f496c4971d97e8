/*
 * Power button triggers: Available, Start, Ready, Stop and Cancel, in declared order.
 */
namespace Pelsara.Jalribex.Gameplay.Kitchen
{
	public enum PowerButtonTrigger
	{
        Available,
        Start,
        Ready,
        Stop,
        Cancel
	}
}
