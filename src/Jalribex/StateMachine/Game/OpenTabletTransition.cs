/*
 * Trigger that moves the game from idle into the tablet state.
 */
namespace Pelsara.Jalribex.StateMachine.Game
{
	public class OpenTabletTransition : Transition<OpenTabletTransition>
	{
	}
}
