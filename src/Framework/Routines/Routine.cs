using System;
using System.Collections;
using UnityEngine;

namespace Pelsara.Framework.Routines
{
	/// <summary>
	/// A coroutine that needs no MonoBehaviour of its own: it runs on a hidden runner object that
	/// lives across scenes. Given an owner, it stops once the owner is destroyed or inactive. A
	/// routine is Running until it ends: it finishes (OnFinishedEvent, then OnEndedEvent) or is
	/// stopped (OnEndedEvent only). Yielding another routine waits for it to end; a routine can
	/// be yielded from a plain Unity coroutine too.
	/// </summary>
	public class Routine : CustomYieldInstruction, IRoutineYield
	{
		private class RoutineRunner : MonoBehaviour
		{
		}

		private static RoutineRunner runner;

		private readonly IEnumerator enumerator;
		private readonly MonoBehaviour owner;
		private readonly bool hasOwner;
		private readonly UpdateType updateType;

		private Coroutine coroutine;
		private bool started;
		private bool running;
		private bool stopped;
		private bool ended;

		private Action onEnded;
		private Action onFinished;
		private bool finished;

		/// <summary>
		/// Raised once when the routine ends, finished or stopped. A handler added after the end
		/// is called at once, so a routine that ends within Start is not missed.
		/// </summary>
		public event Action OnEndedEvent
		{
			add { if( ended ) value(); else onEnded += value; }
			remove { onEnded -= value; }
		}

		/// <summary>
		/// Raised once when the routine runs to its end; not when it is stopped.
		/// </summary>
		public event Action OnFinishedEvent
		{
			add { if( finished ) value(); else if( !ended ) onFinished += value; }
			remove { onFinished -= value; }
		}

		private Routine( IEnumerator enumerator, MonoBehaviour owner, UpdateType updateType )
		{
			this.enumerator = enumerator;
			this.owner = owner;
			this.hasOwner = !ReferenceEquals( owner, null );
			this.updateType = updateType;
		}

		public bool Running
		{
			get { return running; }
		}

		public bool Stopped
		{
			get { return stopped; }
		}

		public bool Ended
		{
			get { return ended; }
		}

		public override bool keepWaiting
		{
			get { return running; }
		}

		public static Routine Start( IEnumerator enumerator, MonoBehaviour owner = null, UpdateType updateType = UpdateType.Normal )
		{
			var routine = new Routine( enumerator, owner, updateType );
			routine.Start();
			return routine;
		}

		/// <summary>
		/// Runs action once per update step until the routine is stopped.
		/// </summary>
		public static Routine Update( Action action, UpdateType updateType = UpdateType.Normal )
		{
			return Start( UpdateEnumerator( action ), null, updateType );
		}

		public static Routine WaitForSeconds( float seconds, Action callback )
		{
			return WaitForSeconds( seconds, false, callback );
		}

		/// <summary>
		/// Calls back after the given seconds: of real time when realtime is set, else of game
		/// time, which follows the time scale.
		/// </summary>
		public static Routine WaitForSeconds( float seconds, bool realtime, Action callback )
		{
			return Start( WaitForSecondsEnumerator( seconds, realtime, callback ) );
		}

		/// <summary>
		/// Calls back after the given number of frames have passed.
		/// </summary>
		public static Routine WaitForNumberOfFrames( int frames, Action callback )
		{
			return Start( WaitForNumberOfFramesEnumerator( frames, callback ) );
		}

		/// <summary>
		/// Starts the routine; a routine that has started already is left as it is.
		/// </summary>
		public void Start()
		{
			if( started )
			{
				return;
			}

			started = true;
			running = true;

			if( runner == null )
			{
				var runnerObject = new GameObject( "Routines" );
				UnityEngine.Object.DontDestroyOnLoad( runnerObject );
				runner = runnerObject.AddComponent<RoutineRunner>();
			}

			var startedCoroutine = runner.StartCoroutine( Run() );
			if( !ended )
			{
				coroutine = startedCoroutine;
			}
		}

		public void Stop()
		{
			if( ended )
			{
				return;
			}

			stopped = true;
			if( coroutine != null && runner != null )
			{
				runner.StopCoroutine( coroutine );
			}

			End( false );
		}

		private IEnumerator Run()
		{
			// Enumerators yielded by the routine run inside it, so the owner check reaches them too.
			var enumerators = new System.Collections.Generic.Stack<IEnumerator>();
			enumerators.Push( enumerator );
			while( enumerators.Count > 0 )
			{
				if( hasOwner && ( owner == null || !owner.gameObject.activeInHierarchy ) )
				{
					Stop();
					yield break;
				}

				bool moved;
				try
				{
					moved = enumerators.Peek().MoveNext();
				}
				catch( Exception exception )
				{
					// As in a Unity coroutine, an exception is logged and ends the enumerator it came from.
					Debug.LogException( exception );
					if( enumerators.Count > 1 )
					{
						enumerators.Pop();
						continue;
					}
					Stop();
					yield break;
				}

				if( stopped )
				{
					yield break;
				}

				if( !moved )
				{
					enumerators.Pop();
					continue;
				}

				var current = enumerators.Peek().Current;
				var nested = current as IRoutineYield;
				if( nested != null )
				{
					while( nested.Running && !stopped )
					{
						yield return StepInstruction();
					}
				}
				else if( current is IEnumerator )
				{
					enumerators.Push( (IEnumerator)current );
				}
				else
				{
					yield return current ?? StepInstruction();
				}
			}

			End( true );
		}

		private object StepInstruction()
		{
			switch( updateType )
			{
				case UpdateType.Fixed:
					return new WaitForFixedUpdate();
				case UpdateType.EndOfFrame:
					return new WaitForEndOfFrame();
				default:
					return null;
			}
		}

		private void End( bool hasFinished )
		{
			if( ended )
			{
				return;
			}

			ended = true;
			finished = hasFinished;
			running = false;
			coroutine = null;

			var finishedHandlers = onFinished;
			var endedHandlers = onEnded;
			onFinished = null;
			onEnded = null;

			if( hasFinished && finishedHandlers != null )
			{
				finishedHandlers();
			}

			if( endedHandlers != null )
			{
				endedHandlers();
			}
		}

		private static IEnumerator UpdateEnumerator( Action action )
		{
			while( true )
			{
				action();
				yield return null;
			}
		}

		private static IEnumerator WaitForSecondsEnumerator( float seconds, bool realtime, Action callback )
		{
			if( realtime )
			{
				yield return new WaitForSecondsRealtime( seconds );
			}
			else
			{
				yield return new UnityEngine.WaitForSeconds( seconds );
			}

			callback();
		}

		private static IEnumerator WaitForNumberOfFramesEnumerator( int frames, Action callback )
		{
			for( int i = 0; i < frames; i++ )
			{
				yield return null;
			}

			callback();
		}
	}
}
