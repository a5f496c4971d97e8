/*
 * State carrying a MinigameID, entered from idle when a minigame starts.
 */
using Pelsara.Jalribex.Gameplay.Minigames;

namespace Pelsara.Jalribex.StateMachine.Game
{
	public class InMinigameState : ParameterState<InMinigameState, MinigameID>
	{

	}
}
