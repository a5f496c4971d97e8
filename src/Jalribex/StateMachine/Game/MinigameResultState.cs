/*
 * State after a minigame completes, left once the results are done.
 */
namespace Pelsara.Jalribex.StateMachine.Game
{
	public class MinigameResultState : State<MinigameResultState>
	{

	}
}
