// Stand-in for Unity (UnityEngine): Coroutine and the yield instructions a coroutine waits on (stepped by EngineLoop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;
		internal object m_Wait;             // what the routine yielded last
		internal int m_YieldFrame;          // Time.frameCount when it yielded
		internal float m_ResumeTime;        // for WaitForSeconds
		internal Coroutine m_Parent;        // a nested routine's waiting parent
		internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();

		internal Coroutine( MonoBehaviour owner, IEnumerator routine, string methodName )
		{
			m_Owner = owner;
			m_Routine = routine;
			m_MethodName = methodName;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds( float seconds ) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	// A yield instruction that keeps the coroutine waiting while keepWaiting is true (checked once a frame).
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_WaitUntilTime = -1f;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime( float time ) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if( m_WaitUntilTime < 0f ) m_WaitUntilTime = Time.realtimeSinceStartup + waitTime;
				bool wait = Time.realtimeSinceStartup < m_WaitUntilTime;
				if( !wait ) m_WaitUntilTime = -1f;
				return wait;
			}
		}
		public override void Reset() { m_WaitUntilTime = -1f; }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil( Func<bool> predicate ) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitWhile( Func<bool> predicate ) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return m_Predicate(); } }
	}

	// An asynchronous load: the stand-in finishes loads at once, so isDone is true when the caller first looks.
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		Action<AsyncOperation> m_Completed;

		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;
		public event Action<AsyncOperation> completed
		{
			add { if( m_IsDone ) value( this ); else m_Completed += value; }
			remove { m_Completed -= value; }
		}
		internal void Complete()
		{
			m_IsDone = true;
			var handlers = m_Completed;
			m_Completed = null;
			handlers?.Invoke( this );
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
	}
}
