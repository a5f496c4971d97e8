using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.StateMachine.Game;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Loading
{
	/// <summary>
	/// Ends the game's loading: once the saved game state is loaded, it fires FinishLoadingTransition,
	/// LoadingState's only way out into IdleState, and its listeners (navigation, tutorial, live events...) go on.
	/// </summary>
	public class LoadingScreen : MonoBehaviour
	{
		private ServiceReference<GameStateService> gameStateService;
		private ServiceReference<GameStateMachine> gameStateMachine;

		private void Update()
		{
			if( gameStateService.Reference == null || gameStateMachine.Reference == null || !gameStateService.Reference.HasLoaded )
			{
				return;
			}

			enabled = false;
			FinishLoadingTransition.Fire( gameStateMachine.Reference );
		}
	}
}
