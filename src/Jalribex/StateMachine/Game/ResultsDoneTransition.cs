/*
 * Trigger that moves the game from the result state back to idle.
 */
namespace Pelsara.Jalribex.StateMachine.Game
{
	public class ResultsDoneTransition : Transition<ResultsDoneTransition>
	{

	}
}
