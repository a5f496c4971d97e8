/*
 * Trigger that ends the loading state and moves the game to idle.
 */
namespace Pelsara.Jalribex.StateMachine.Game
{
	public class FinishLoadingTransition : Transition<FinishLoadingTransition>
	{
	}
}
