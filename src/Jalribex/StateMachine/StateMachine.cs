/*
 * Runs a finite state machine in which each state and transition type has one instance per
 * machine. The base constructor creates one instance of every State and Transition subtype found
 * in State's assembly. A derived class then wires edges with CreateTransition and picks a start
 * state with SetInitialState. Start enters the initial state. DoTransition looks up the edge for
 * the current state and transition type, exits the old state, fires the transition's callbacks and
 * OnTransitionEvent, and enters the new state. Edges are keyed by instance, so states belonging to
 * another machine never match.
 */
using UnityEngine;
using System.Reflection;
using System;
using System.Collections.Generic;

namespace Pelsara.Jalribex.StateMachine
{
	public abstract class StateMachine
	{
		#region Delegates and Events
		public delegate void TransitionDelegate( Transition transition, State oldState, State newState );
		/// <summary>
		/// Raised in the middle of each transition: after the new state has received its parameter,
		/// and before the transition's end callbacks and the new state's Enter.
		/// </summary>
		public event TransitionDelegate OnTransitionEvent;
		#endregion

		#region Constants
		private const string INVALID_TRANSITION = "Cannot do transition '{0}' from current state '{1}'";
		#endregion

		#region Constructors
		/// <summary>
		/// States and transitions are built here, before the derived constructor body runs, so that
		/// body can already call GetState, CreateTransition and SetInitialState.
		/// </summary>
		public StateMachine()
		{
			this.CreateStates();
			this.CreateTransitions();
			
			this.transitions = new Dictionary<State, Dictionary<Transition, State>>();
		}
		#endregion
		
		#region Properties
		public State CurrentState
		{
			get { return this.currentState; }
		}
		#endregion

		#region Private members
		private Dictionary<Type, State> stateObjects = new Dictionary<Type, State>();
		private Dictionary<Type, Transition> transitionObjects = new Dictionary<Type, Transition>();

		/// <summary>
		/// The outer key is the source state, the inner key the transition, and the value the
		/// target: an edge A --T--&gt; B is stored as transitions[A][T] = B.
		/// </summary>
		private Dictionary<State, Dictionary<Transition, State>> transitions;

		private State currentState;

		/// <summary>
		/// Set to the exited state during a transition and read after Enter to clear its
		/// IsCurrentState flag.
		/// </summary>
		private State previousState;

		private State initialState;
		#endregion

		#region Private methods
		//Initialize states by reflection on all concrete State types in the assembly
		private void CreateStates()
		{
			Assembly assembly = Assembly.GetAssembly( typeof( State ) );

			Type[] types = assembly.GetTypes();
			foreach( Type type in types )
			{
				// first, see if we're dealing with a State
				if( typeof( State ).IsAssignableFrom( type ) && typeof( State ) != type && !type.ContainsGenericParameters )
				{
					// Activator.CreateInstance needs a public parameterless constructor. Each
					// matching type gets exactly one instance for this machine.
					object obj = Activator.CreateInstance( type );
					State state = obj as State;
					stateObjects.Add( type, state );
				}
			}
		}

		//Initialize transitions by reflection on all concrete Transition types in the assembly
		private void CreateTransitions()
		{
			// Searches State's assembly, so only Transition subtypes defined there are found.
			Assembly assembly = Assembly.GetAssembly( typeof( State ) );

			Type[] types = assembly.GetTypes();
			foreach( Type type in types )
			{
				// first, see if we're dealing with a Transition
				if( typeof( Transition ).IsAssignableFrom( type ) && typeof( Transition ) != type && !type.ContainsGenericParameters )
				{
					 object obj = Activator.CreateInstance( type );
					 Transition transition = obj as Transition ;
					 transitionObjects.Add( type, transition );
				}
			}
		}

		#endregion

		#region Public methods
		protected void SetInitialState<T>() where T : State
		{
			this.initialState = GetState<T>();
		}

		/// <summary>
		/// SetInitialState must have run first; with no initial state, Enter is called on null and
		/// throws.
		/// </summary>
		public void Start()
		{
			this.previousState = this.initialState;
			this.currentState = this.initialState;
			this.currentState.Enter();
			this.currentState.IsCurrentState = true;
		}

		public void Stop()
		{
			this.currentState.Exit();
			this.currentState.IsCurrentState = false;

			this.currentState = null;
			this.previousState = null;
		}

		public T GetState<T>() where T : State
		{
			// An unregistered type throws KeyNotFoundException from the dictionary indexer.
			return stateObjects[typeof( T )] as T;
		}

		public T GetTransition<T>() where T : Transition
		{
			return transitionObjects[typeof( T )] as T;
		}

		protected void CreateTransition<T, U, V>()
			where T : State
			where U : Transition
			where V : State
		{
			T tState = GetState<T>();
			U eTrans = GetTransition<U>();
			V tNewState = GetState<V>();

			if( !this.transitions.ContainsKey( tState ) )
			{
				this.transitions.Add( tState, new Dictionary<Transition, State>() );
			}

			Dictionary<Transition, State> stateDict = this.transitions[tState];
			// Dictionary.Add throws ArgumentException if the same transition is added twice from
			// the same source state, so each transition leads to exactly one target per state.
			stateDict.Add( eTrans, tNewState );
		}

		public virtual void DoParameterTransition<T>( object stateParameter ) where T : Transition
		{
			DoTransition<T>( stateParameter );
		}

		public virtual void DoTransition<T>() where T : Transition
		{
			DoTransition<T>( null );
		}

		/// <summary>
		/// Throws KeyNotFoundException when the current state has no outgoing edges at all, and
		/// InvalidOperationException when it has edges but none for T.
		/// </summary>
		protected virtual void DoTransition<T>( object stateParameter ) where T : Transition
		{
			Dictionary<Transition, State> stateDict = this.transitions[this.currentState];
			
			T eTrans = GetTransition<T>();
			if( !stateDict.ContainsKey( eTrans ) )
			{
				throw new InvalidOperationException( string.Format( INVALID_TRANSITION, typeof( T ).Name, this.currentState ) );
			}
			
			// Exit runs while the old state still has IsCurrentState true. The flags are swapped
			// only after the new state's Enter, so during Enter the new state still reports false.
			this.currentState.Exit();
			
			this.previousState = this.currentState;
			
			eTrans.FireInOldState();
			
			// Example: with CreateTransition<A, T, B>() registered, DoTransition<T>() while in A
			// resolves transitions[A][T] to B.
			this.currentState = stateDict[eTrans];
			
			// The parameter is set before the transition event, the end callbacks and Enter, so
			// all of them can read it from the new state.
			this.currentState.SetStateParameter( stateParameter );
			
			DispatchOnTransitionEvent( eTrans, this.previousState, this.currentState );
			
			eTrans.FireInNewState();
			
			this.currentState.Enter();
			
			this.previousState.IsCurrentState = false;
			this.currentState.IsCurrentState = true;
		}
		#endregion

		#region Private methods
		private void DispatchOnTransitionEvent( Transition transition, State oldState, State newState )
		{
			if( OnTransitionEvent != null )
			{
				OnTransitionEvent( transition, oldState, newState );
			}
		}
		#endregion
	}
}
