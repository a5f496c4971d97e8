// Stand-in for Unity (UnityEngine.Events): UnityAction delegates and UnityEvent lists that invoke their listeners in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>( T0 arg0 );

	/// <summary>Listener list shared by the UnityEvent kinds: added once per AddListener, removed by delegate equality.</summary>
	public abstract class UnityEventBase
	{
		private readonly List<Delegate> listeners = new List<Delegate>();

		protected void Add( Delegate listener ) { if( listener != null ) listeners.Add( listener ); }

		protected void Remove( Delegate listener )
		{
			int i = listeners.IndexOf( listener );
			if( i >= 0 ) listeners.RemoveAt( i );
		}

		public void RemoveAllListeners() { listeners.Clear(); }

		/// <summary>A copy, so a listener may add or remove listeners while the event is invoked.</summary>
		protected Delegate[] Snapshot() { return listeners.ToArray(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener( UnityAction call ) { Add( call ); }
		public void RemoveListener( UnityAction call ) { Remove( call ); }
		public void Invoke() { foreach( UnityAction a in Snapshot() ) a(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener( UnityAction<T0> call ) { Add( call ); }
		public void RemoveListener( UnityAction<T0> call ) { Remove( call ); }
		public void Invoke( T0 arg0 ) { foreach( UnityAction<T0> a in Snapshot() ) a( arg0 ); }
	}
}
