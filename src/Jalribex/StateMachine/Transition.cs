/*
 * Base for transitions. The non-generic class holds the lazily found default state machine and
 * forwards the machine's FireInOldState and FireInNewState calls to abstract dispatch methods.
 * Transition<TransitionType> adds parameterless Fire calls and start and end listener lists on
 * each instance. Those lists are reached through static accessors that look up the instance a
 * given machine created for TransitionType. StateMachine.DoTransition calls FireInOldState after
 * the old state exits and FireInNewState just before the new state enters.
 */
using UnityEngine;

using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Framework.Core.ServiceLocator;
using System;

namespace Pelsara.Jalribex.StateMachine
{
	public abstract class Transition
	{
		#region Properties
		/// <summary>
		/// Resolved once from the service locator and cached in a static field shared by every
		/// transition type. While the lookup gives null, it is retried on each access.
		/// </summary>
		public static StateMachine DefaultStateMachine
		{
			get
			{
				if( defaultStateMachine == null )
				{
					ServiceReference<GameStateMachine> stateMachineRef = new ServiceReference<GameStateMachine>();
					defaultStateMachine = stateMachineRef.Reference;
				}
				return defaultStateMachine;
			}
		}
		#endregion

		#region Protected methods
		protected Transition()
		{
			// We don't need anything in the base constructor, but if Transition ever
			// gets a base constructor (and it might), calling it here will help us
			// find and remind us not to forget.
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Called by StateMachine.DoTransition after the old state's Exit.
		/// </summary>
		public void FireInOldState()
		{
			DispatchOnFireInOldStateEvent();
		}

		/// <summary>
		/// Called by StateMachine.DoTransition once the new state has its parameter and
		/// OnTransitionEvent has been raised, and before the new state's Enter.
		/// </summary>
		public void FireInNewState()
		{
			DispatchOnFireInNewStateEvent();
		}
		#endregion

		#region Abstract methods
		protected abstract void DispatchOnFireInOldStateEvent();
		protected abstract void DispatchOnFireInNewStateEvent();
		#endregion
		
		#region Private members
		private static StateMachine defaultStateMachine = null;
		#endregion
	}

	public abstract class Transition<TransitionType> : Transition where TransitionType : Transition
	{
		#region Delegates and Events
		/// <summary>
		/// These lists are held per instance. Each machine has its own instance, so listeners added
		/// for one machine don't fire for another.
		/// </summary>
		private event Action onStartTransitionEvent;
		private event Action onEndTransitionEvent;
		#endregion
		
		#region Protected methods
		protected Transition()
		{
			// We don't need anything in the base constructor, but if Transition ever
			// gets a base constructor (and it might), calling it here will help us
			// find and remind us not to forget.
		}
		#endregion

		#region Public methods
		public static void Fire()
		{
			Fire( DefaultStateMachine );
		}

		/// <summary>
		/// Goes through the no-argument DoTransition, so the target state receives a null
		/// parameter.
		/// </summary>
		public static void Fire( StateMachine stateMachine )
		{
			stateMachine.DoTransition<TransitionType>();
		}
		#endregion

		#region Protected Methods
		protected override void DispatchOnFireInOldStateEvent()
		{
			if( onStartTransitionEvent != null )
			{
				onStartTransitionEvent();
			}
		}

		protected override void DispatchOnFireInNewStateEvent()
		{
			if( onEndTransitionEvent != null )
			{
				onEndTransitionEvent();
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Gives null unless the instance registered under TransitionType is this exact
		/// Transition&lt;TransitionType&gt;; TransitionType is expected to be the deriving class.
		/// </summary>
		private static Transition<TransitionType> GetStateMachineTransition( StateMachine stateMachine )
		{
			return stateMachine.GetTransition<TransitionType>() as Transition<TransitionType>;
		}
		#endregion

		#region StateMachine accessors
		/// <summary>
		/// Binds only to the instance in the default machine.
		/// </summary>
		public static event Action OnStartTransitionEvent
		{
			add { AddOnStartEvent( DefaultStateMachine, value ); }
			remove { RemoveOnStartEvent( DefaultStateMachine, value ); }
		}
		public static void AddOnStartEvent( StateMachine stateMachine, Action onStartEvent )
		{
			Transition<TransitionType> transition = GetStateMachineTransition( stateMachine );
			transition.onStartTransitionEvent += onStartEvent;
		}
		public static void RemoveOnStartEvent( StateMachine stateMachine, Action onStartEvent )
		{
			Transition<TransitionType> transition = GetStateMachineTransition( stateMachine );
			transition.onStartTransitionEvent -= onStartEvent;
		}

		public static event Action OnEndTransitionEvent
		{
			add { AddOnEndEvent( DefaultStateMachine, value ); }
			remove { RemoveOnEndEvent( DefaultStateMachine, value ); }
		}
		public static void AddOnEndEvent( StateMachine stateMachine, Action onEndEvent )
		{
			Transition<TransitionType> transition = GetStateMachineTransition( stateMachine );
			transition.onEndTransitionEvent += onEndEvent;
		}
		public static void RemoveOnEndEvent( StateMachine stateMachine, Action onEndEvent )
		{
			Transition<TransitionType> transition = GetStateMachineTransition( stateMachine );
			transition.onEndTransitionEvent -= onEndEvent;
		}
		#endregion
	}
}
