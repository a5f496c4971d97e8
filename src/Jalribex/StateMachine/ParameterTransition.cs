/*
 * Lets a transition carry a typed value. Fire stores the value on the transition instance that the
 * given StateMachine created for TransitionType, then asks the machine to perform the transition
 * with it. During that transition the machine calls back into the two dispatch methods, which hand
 * the stored value to the start and end listeners. The machine itself passes the same value to the
 * new state. Listener lists live on each machine's instance and are reached through static add and
 * remove methods.
 */
using UnityEngine;
using System;

namespace Pelsara.Jalribex.StateMachine
{
	public abstract class ParameterTransition<TransitionType, ParameterType> : Transition where TransitionType : Transition
	{
		#region Delegates and Events
		private event Action<ParameterType> onStartTransitionEvent;
		private event Action<ParameterType> onEndTransitionEvent;
		#endregion
		
		/// <summary>
		/// Fire writes this before the machine runs the transition, because the dispatch methods
		/// run inside DoParameterTransition and read it from here. It keeps its value afterwards,
		/// so a transition performed through StateMachine.DoTransition without Fire reuses the last
		/// value.
		/// </summary>
		private ParameterType stateParameter = default(ParameterType);

		#region Protected methods
		protected ParameterTransition()
		{
			// We don't need anything in the base constructor, but if Transition ever
			// gets a base constructor (and it might), calling it here will help us
			// find and remind us not to forget.
		}
		#endregion

		#region Public methods
		public static void Fire( ParameterType stateParameter )
		{
			Fire( DefaultStateMachine, stateParameter );
		}

		public static void Fire( StateMachine stateMachine, ParameterType stateParameter )
		{
			// The as cast gives null unless the transition registered under TransitionType is this
			// exact closed type.
			ParameterTransition<TransitionType, ParameterType> transition = stateMachine.GetTransition<TransitionType>() as ParameterTransition<TransitionType, ParameterType>;
			transition.stateParameter = stateParameter;
			// Example: Fire(machine, 5) stores 5 here. The machine then calls
			// DispatchOnFireInOldStateEvent and DispatchOnFireInNewStateEvent, both passing 5, and
			// hands 5 to the target state's SetStateParameter.
			stateMachine.DoParameterTransition<TransitionType>( stateParameter );
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Called by StateMachine.DoTransition after the old state has exited and before the
		/// current state changes.
		/// </summary>
		protected override void DispatchOnFireInOldStateEvent()
		{
			if( onStartTransitionEvent != null )
			{
				onStartTransitionEvent( stateParameter );
			}
		}

		/// <summary>
		/// Called once the current state has become the target and received its parameter, and
		/// before the target's Enter.
		/// </summary>
		protected override void DispatchOnFireInNewStateEvent()
		{
			if( onEndTransitionEvent != null )
			{
				onEndTransitionEvent( stateParameter );
			}
		}
		#endregion

		#region Private methods
		private static ParameterTransition<TransitionType, ParameterType> GetStateMachineTransition( StateMachine stateMachine )
		{
			return stateMachine.GetTransition<TransitionType>() as ParameterTransition<TransitionType, ParameterType>;
		}
		#endregion

		#region StateMachine accessors
		/// <summary>
		/// Binds only to the default machine's instance; AddOnStartEvent and AddOnEndEvent take an
		/// explicit machine.
		/// </summary>
		public static event Action<ParameterType> OnStartTransitionEvent
		{
			add { AddOnStartEvent( DefaultStateMachine, value ); }
			remove { RemoveOnStartEvent( DefaultStateMachine, value ); }
		}
		public static void AddOnStartEvent( StateMachine stateMachine, Action<ParameterType> onStartEvent )
		{
			ParameterTransition<TransitionType, ParameterType> transition = GetStateMachineTransition( stateMachine );
			transition.onStartTransitionEvent += onStartEvent;
		}
		public static void RemoveOnStartEvent( StateMachine stateMachine, Action<ParameterType> onStartEvent )
		{
			ParameterTransition<TransitionType, ParameterType> transition = GetStateMachineTransition( stateMachine );
			transition.onStartTransitionEvent -= onStartEvent;
		}

		public static event Action<ParameterType> OnEndTransitionEvent
		{
			add { AddOnEndEvent( DefaultStateMachine, value ); }
			remove { RemoveOnEndEvent( DefaultStateMachine, value ); }
		}
		public static void AddOnEndEvent( StateMachine stateMachine, Action<ParameterType> onEndEvent )
		{
			ParameterTransition<TransitionType, ParameterType> transition = GetStateMachineTransition( stateMachine );
			transition.onEndTransitionEvent += onEndEvent;
		}
		public static void RemoveOnEndEvent( StateMachine stateMachine, Action<ParameterType> onEndEvent )
		{
			ParameterTransition<TransitionType, ParameterType> transition = GetStateMachineTransition( stateMachine );
			transition.onEndTransitionEvent -= onEndEvent;
		}
		#endregion
	}
}
