/*
 * Trigger carrying a MinigameID that moves a running minigame to its result state.
 */
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.StateMachine.Game
{
	public class CompleteMinigameTransition : ParameterTransition<CompleteMinigameTransition, MinigameID>
	{

	}
}
