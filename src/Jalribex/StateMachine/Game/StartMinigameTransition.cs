/*
 * Trigger carrying a MinigameID that moves the game from idle into a minigame.
 */
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.StateMachine.Game
{
	public class StartMinigameTransition : ParameterTransition<StartMinigameTransition, MinigameID>
	{

	}
}
