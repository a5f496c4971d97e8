/*
 * Initial state of the game machine, left once loading finishes.
 */
namespace Pelsara.Jalribex.StateMachine.Game
{
	public class LoadingState : State<LoadingState>
	{

	}
}
