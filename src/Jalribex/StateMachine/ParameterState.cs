/*
 * Extends State with a typed parameter. The parameter arrives through SetStateParameter when the
 * machine enters the state, and it is passed to enter and exit listeners. Listeners are held on
 * each state instance. The static accessors look up the instance that a given StateMachine created
 * for StateType and attach to it, and the static events use the default machine. StateType is
 * expected to be the class that derives from this type, so that the lookup's cast succeeds.
 */
using UnityEngine;
using System;

namespace Pelsara.Jalribex.StateMachine
{
	public abstract class ParameterState<StateType, ParameterType> : State where StateType : State
	{
		#region Delegates and Events
		private event Action<ParameterType> onEnterEvent;
		private event Action<ParameterType> onExitEvent;
		#endregion

		#region Properties
		public ParameterType StateParameter
		{
			get { return stateParameter; }
		}
		#endregion

		/// <summary>
		/// Starts as default(ParameterType) and keeps the last value it was given, so an exit
		/// listener sees the value the state was entered with.
		/// </summary>
		private ParameterType stateParameter = default(ParameterType);

		#region Public methods
		public override void SetStateParameter( object stateParameter )
		{
			// StateMachine.DoTransition passes the object through unchanged. An object of another
			// type throws InvalidCastException, and null throws when ParameterType is a value
			// type.
			ParameterType parameter = (ParameterType)stateParameter;
			this.stateParameter = parameter;
		}

		protected override void DispatchOnEnterEvent()
		{
			if( onEnterEvent != null )
			{
				onEnterEvent( stateParameter );
			}
		}

		protected override void DispatchOnExitEvent()
		{
			if( onExitEvent != null )
			{
				onExitEvent( stateParameter );
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Yields null unless the state registered under StateType is this exact closed type.
		/// GetState itself throws KeyNotFoundException if StateType was never registered.
		/// </summary>
		private static ParameterState<StateType, ParameterType> GetStateMachineState( StateMachine stateMachine )
		{
			return stateMachine.GetState<StateType>() as ParameterState<StateType, ParameterType>;
		}
		#endregion
		
		#region StateMachine accessors
		/// <summary>
		/// Subscribing here binds only to the instance in the default state machine; for another
		/// machine, call AddOnEnterEvent with that machine.
		/// </summary>
		public static event Action<ParameterType> OnEnterEvent
		{
			add { AddOnEnterEvent( DefaultStateMachine, value ); }
			remove { RemoveOnEnterEvent( DefaultStateMachine, value ); }
		}
		public static void AddOnEnterEvent( StateMachine stateMachine, Action<ParameterType> onEnterEvent )
		{
			ParameterState<StateType, ParameterType> state = GetStateMachineState( stateMachine );
			state.onEnterEvent += onEnterEvent;
		}
		public static void RemoveOnEnterEvent( StateMachine stateMachine, Action<ParameterType> onEnterEvent )
		{
			ParameterState<StateType, ParameterType> state = GetStateMachineState( stateMachine );
			state.onEnterEvent -= onEnterEvent;
		}

		/// <summary>
		/// Like OnEnterEvent, this binds only to the default machine's instance; use AddOnExitEvent
		/// for any other machine.
		/// </summary>
		public static event Action<ParameterType> OnExitEvent
		{
			add { AddOnExitEvent( DefaultStateMachine, value ); }
			remove { RemoveOnExitEvent( DefaultStateMachine, value ); }
		}
		public static void AddOnExitEvent( StateMachine stateMachine, Action<ParameterType> onExitEvent )
		{
			ParameterState<StateType, ParameterType> state = GetStateMachineState( stateMachine );
			state.onExitEvent += onExitEvent;
		}
		public static void RemoveOnExitEvent( StateMachine stateMachine, Action<ParameterType> onExitEvent )
		{
			ParameterState<StateType, ParameterType> state = GetStateMachineState( stateMachine );
			state.onExitEvent -= onExitEvent;
		}
		#endregion
	}
}
