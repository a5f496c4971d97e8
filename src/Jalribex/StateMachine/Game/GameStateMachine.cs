/*
 * Declares the game's state graph: loading leads to idle, and idle branches into minigames or the
 * tablet. Every path leads back to idle, and a minigame returns either directly or through a
 * result state. Instance resolves the machine through the service locator.
 */
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Jalribex.StateMachine.Game
{
	public class GameStateMachine : StateMachine {

		private static ServiceReference<GameStateMachine> instanceReference;

		public GameStateMachine() : base()
		{
			CreateTransition<LoadingState, FinishLoadingTransition, IdleState>();
			CreateTransition<IdleState, StartMinigameTransition, InMinigameState>();
			CreateTransition<InMinigameState, SuspendMinigameTransition, IdleState>();
			CreateTransition<InMinigameState, CompleteMinigameTransition, MinigameResultState>();
			CreateTransition<MinigameResultState, ResultsDoneTransition, IdleState>();

			// Tablet
			CreateTransition<IdleState, OpenTabletTransition, InTabletState>();
			CreateTransition<InTabletState, CloseTabletTransition, IdleState>();

			SetInitialState<LoadingState>();
		}

		public static GameStateMachine Instance
		{
		    get { return instanceReference.Reference; }
		}
	}
}
