/*
 * Checks the game state machine from the locator after TestGame.Boot, with transitions fired
 * through static helpers. Subscribers to the transition event, a state's enter hook and a
 * transition's start hook all write to one log, which must match an exact sequence. A transition
 * fired from a state that does not allow it throws InvalidOperationException and leaves the
 * current state unchanged.
 */
using System;
using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.StateMachine;
using Pelsara.Jalribex.StateMachine.Game;
using Jalribex.Tests.Start;
using Pelsara.Framework.Core.ServiceLocator;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	[Collection( "Engine" )]
	public class GameStateMachineTests
	{
		[Fact]
		public void FromTheKitchenTheGameGoesToTheTabletAndThroughAMinigameAndItsResultsWithItsEvents()
		{
			TestGame.Boot();
			var machine = ServiceLocator.Instance.GetService<GameStateMachine>();
			var log = new List<string>();
			// Each entry is the from and to state class names joined by ">".
			machine.OnTransitionEvent += ( transition, from, to ) => log.Add( from.GetType().Name + ">" + to.GetType().Name );
			InMinigameState.AddOnEnterEvent( machine, id => log.Add( "enter " + id.Name ) );
			CompleteMinigameTransition.AddOnStartEvent( machine, id => log.Add( "complete " + id.Name ) );
			MinigameID kneading = MinigameID.Kneading;

			// The start's loading is over: the game waits in the kitchen.
			Assert.IsType<IdleState>( machine.CurrentState );
			OpenTabletTransition.Fire( machine );
			Assert.IsType<InTabletState>( machine.CurrentState );
			CloseTabletTransition.Fire( machine );
			StartMinigameTransition.Fire( machine, kneading );
			// The minigame id passed to the transition becomes the minigame state's parameter.
			Assert.Same( kneading, machine.GetState<InMinigameState>().StateParameter );
			CompleteMinigameTransition.Fire( machine, kneading );
			Assert.IsType<MinigameResultState>( machine.CurrentState );
			ResultsDoneTransition.Fire( machine );
			StartMinigameTransition.Fire( machine, kneading );
			SuspendMinigameTransition.Fire( machine );

			Assert.IsType<IdleState>( machine.CurrentState );
			Assert.True( machine.GetState<IdleState>().IsCurrentState );
			// In the log, a state's enter hook comes after the transition event, and a
			// transition's start hook comes before it. Suspending goes straight back to Idle
			// without passing through the result state.
			Assert.Equal( new[] {
				"IdleState>InTabletState", "InTabletState>IdleState",
				"IdleState>InMinigameState", "enter Kneading",
				"complete Kneading", "InMinigameState>MinigameResultState", "MinigameResultState>IdleState",
				"IdleState>InMinigameState", "enter Kneading", "InMinigameState>IdleState" }, log );
		}

		[Fact]
		public void TransitionsFromAWrongStateAreRefusedAndChangeNothing()
		{
			TestGame.Boot();
			var machine = ServiceLocator.Instance.GetService<GameStateMachine>();

			// The game waits in Idle, where neither of these transitions is allowed.
			Assert.Throws<InvalidOperationException>( () => FinishLoadingTransition.Fire( machine ) );
			Assert.Throws<InvalidOperationException>( () => ResultsDoneTransition.Fire( machine ) );
			OpenTabletTransition.Fire( machine );
			// In the tablet state, starting a minigame is refused.
			Assert.Throws<InvalidOperationException>( () => StartMinigameTransition.Fire( machine, MinigameID.Baking ) );

			Assert.IsType<InTabletState>( machine.CurrentState );
			Assert.True( machine.GetState<InTabletState>().IsCurrentState );
		}
	}
}
