/*
 * The state the game returns to after loading, minigames, results and the tablet.
 */
namespace Pelsara.Jalribex.StateMachine.Game
{
	public class IdleState : State<IdleState>
	{

	}
}
