using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// Holds one instance per service type. Services are registered under the type they are asked
	/// for by (an interface or the class itself); callers resolve them, or wait until they are
	/// registered or ready.
	/// </summary>
	public class ServiceLocator
	{
		private class Waiter
		{
			public Type Type;
			public ServiceInstanceState State;
			public Action<Type, object> Callback;
		}

		private static ServiceLocator instance;

		private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
		private readonly List<Waiter> waiters = new List<Waiter>();

		public static ServiceLocator Instance
		{
			get
			{
				if( instance == null )
				{
					instance = new ServiceLocator();
				}
				return instance;
			}
		}

		public void RegisterInstance<T>( T service ) where T : class
		{
			RegisterInstance( typeof( T ), service );
		}

		/// <summary>
		/// A later registration under the same type replaces the earlier one. Waiters for the
		/// registered state are called now; waiters for the ready state too if the service is
		/// ready already.
		/// </summary>
		public void RegisterInstance( Type type, object service )
		{
			if( service == null )
			{
				Debug.LogErrorFormat( "Can't register a null instance as service {0}", type.Name );
				return;
			}

			if( !type.IsInstanceOfType( service ) )
			{
				throw new ArgumentException( string.Format( "{0} is not a {1}", service.GetType().Name, type.Name ) );
			}

			services[ type ] = service;
			NotifyWaiters( type, service );
		}

		public void Remove<T>() where T : class
		{
			Remove( typeof( T ) );
		}

		public void Remove( Type type )
		{
			services.Remove( type );
		}

		public bool HasService<T>() where T : class
		{
			return services.ContainsKey( typeof( T ) );
		}

		public bool IsServiceReady<T>() where T : class
		{
			return IsServiceReady( typeof( T ) );
		}

		public bool IsServiceReady( Type type )
		{
			object service;
			return services.TryGetValue( type, out service ) && IsReady( service );
		}

		/// <summary>
		/// Null when nothing is registered under T. An async service that is not ready yet is
		/// returned only when includeNotReady is set.
		/// </summary>
		public T GetService<T>( bool includeNotReady = false ) where T : class
		{
			object service;
			if( !services.TryGetValue( typeof( T ), out service ) )
			{
				return null;
			}

			if( !includeNotReady && !IsReady( service ) )
			{
				return null;
			}

			return (T)service;
		}

		/// <summary>
		/// Called by an async service once it has become ready: the waiters for the ready state of
		/// every type it is registered under are called.
		/// </summary>
		public void ReportInstanceReady<T>( T service ) where T : class
		{
			var types = new List<Type>();
			foreach( var pair in services )
			{
				if( ReferenceEquals( pair.Value, service ) )
				{
					types.Add( pair.Key );
				}
			}

			for( int i = 0; i < types.Count; i++ )
			{
				NotifyWaiters( types[ i ], service );
			}
		}

		/// <summary>
		/// Calls back with the type and the instance once the service is in the given state: at
		/// once if it is already, else when it gets there. Each callback runs once.
		/// </summary>
		public void WaitForInstance( Type type, Action<Type, object> callback, ServiceInstanceState state = ServiceInstanceState.Ready )
		{
			object service;
			if( services.TryGetValue( type, out service ) && IsInState( service, state ) )
			{
				callback( type, service );
				return;
			}

			waiters.Add( new Waiter { Type = type, State = state, Callback = callback } );
		}

		private void NotifyWaiters( Type type, object service )
		{
			var due = new List<Waiter>();
			for( int i = 0; i < waiters.Count; i++ )
			{
				if( waiters[ i ].Type == type && IsInState( service, waiters[ i ].State ) )
				{
					due.Add( waiters[ i ] );
				}
			}

			// Taken out before the calls, so a callback that registers or waits again sees a
			// consistent list and no callback runs twice.
			for( int i = 0; i < due.Count; i++ )
			{
				waiters.Remove( due[ i ] );
			}

			for( int i = 0; i < due.Count; i++ )
			{
				due[ i ].Callback( type, service );
			}
		}

		private static bool IsInState( object service, ServiceInstanceState state )
		{
			return state == ServiceInstanceState.Registered || IsReady( service );
		}

		private static bool IsReady( object service )
		{
			var asyncService = service as IAsyncService;
			return asyncService == null || asyncService.IsServiceReady;
		}
	}
}
