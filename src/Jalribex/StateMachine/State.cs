/*
 * Base for the states of a StateMachine, with enter and exit events on each state instance. Each
 * concrete state passes its own type as StateType. The static OnEnterEvent and OnExitEvent then
 * find that state's instance in the default game machine and subscribe there. The Add and Remove
 * overloads target any machine that is given.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.StateMachine.Game;

namespace Pelsara.Jalribex.StateMachine
{
	public abstract class State {
		
		public bool IsCurrentState { get; internal set; }

		public void Enter()
		{
			DispatchOnEnterEvent();
		}

		public void Exit()
		{
			DispatchOnExitEvent();
		}

		/// <summary>
		/// Parameterless states ignore the parameter.
		/// </summary>
		public virtual void SetStateParameter(object stateParameter) { }

		protected abstract void DispatchOnEnterEvent();
		protected abstract void DispatchOnExitEvent();

		/// <summary>
		/// Resolved through the service locator on first use and cached; a null result is looked up
		/// again on the next access.
		/// </summary>
		public static StateMachine DefaultStateMachine
		{
			get 
			{
				if (defaultStateMachine == null)
				{
					var reference = new ServiceReference<GameStateMachine>();
					defaultStateMachine = reference.Reference;
				}
				return defaultStateMachine;
			}
		}

		private static StateMachine defaultStateMachine;
	
	}

	public abstract class State<StateType> : State where StateType : State 
	{
		private event Action onEnterEvent;
		protected override void DispatchOnEnterEvent()
		{
			if (onEnterEvent != null)
				onEnterEvent();
		}

		private event Action onExitEvent;
		protected override void DispatchOnExitEvent()
		{
			if (onExitEvent != null)
				onExitEvent();
		}

		private static State<StateType> GetStateMachineState(StateMachine stateMachine)
		{
			// The as cast gives null when the machine's state is not a State<StateType>, and the
			// callers' += or -= then throw.
			return stateMachine.GetState<StateType>() as State<StateType>;
		}

		public static event Action OnEnterEvent
		{
			add { AddOnEnterEvent(DefaultStateMachine, value); }
			remove { RemoveOnEnterEvent(DefaultStateMachine, value); }
		}

		public static void AddOnEnterEvent(StateMachine stateMachine, Action onEnterEvent)
		{
			GetStateMachineState(stateMachine).onEnterEvent += onEnterEvent;
		}

		public static void RemoveOnEnterEvent(StateMachine stateMachine, Action onEnterEvent)
		{
			GetStateMachineState(stateMachine).onEnterEvent -= onEnterEvent;
		}

		public static event Action OnExitEvent
		{
			add { AddOnExitEvent(DefaultStateMachine, value); }
			remove { RemoveOnExitEvent(DefaultStateMachine, value); }
		}

		public static void AddOnExitEvent(StateMachine stateMachine, Action onExitEvent)
		{
			GetStateMachineState(stateMachine).onExitEvent += onExitEvent;
		}

		public static void RemoveOnExitEvent(StateMachine stateMachine, Action onExitEvent)
		{
			GetStateMachineState(stateMachine).onExitEvent -= onExitEvent;
		}
	}
}
