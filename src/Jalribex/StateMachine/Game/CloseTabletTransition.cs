/*
 * Trigger type that moves the game from the tablet state back to idle.
 */
namespace Pelsara.Jalribex.StateMachine.Game
{
	public class CloseTabletTransition : Transition<CloseTabletTransition>
	{
	}
}
