/*
 * Trigger that returns from a minigame to idle without passing through the result state.
 */
namespace Pelsara.Jalribex.StateMachine.Game
{
	public class SuspendMinigameTransition : Transition<SuspendMinigameTransition>
	{
	}
}
