/*
 * State entered from idle when the tablet opens and left when it closes.
 */
namespace Pelsara.Jalribex.StateMachine.Game
{
	public class InTabletState : State<InTabletState>
	{

	}
}
