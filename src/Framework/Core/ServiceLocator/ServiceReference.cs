using System;

namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// A handle to the service registered under T. Nothing is resolved until Reference is read;
	/// the instance found is then kept in the handle. A default value works the same as a new one.
	/// </summary>
	public struct ServiceReference<T> where T : class
	{
		private T cachedReference;

		/// <summary>
		/// The instance found by an earlier read of Reference, without asking the locator.
		/// </summary>
		public T CachedReference
		{
			get { return cachedReference; }
		}

		/// <summary>
		/// The registered instance, ready or not; null while nothing is registered. A cached
		/// component that has been destroyed is resolved again.
		/// </summary>
		public T Reference
		{
			get
			{
				var unityObject = cachedReference as UnityEngine.Object;
				if( cachedReference == null || ( !ReferenceEquals( unityObject, null ) && unityObject == null ) )
				{
					cachedReference = ServiceLocator.Instance.GetService<T>( true );
				}
				return cachedReference;
			}
		}

		public bool IsReady
		{
			get { return ServiceLocator.Instance.IsServiceReady<T>(); }
		}

		/// <summary>
		/// Calls back with the instance once it is in the given state: at once if it is already.
		/// </summary>
		public void WaitForInstance( Action<T> callback, ServiceInstanceState state = ServiceInstanceState.Ready )
		{
			ServiceLocator.Instance.WaitForInstance( typeof( T ), ( type, instance ) => callback( (T)instance ), state );
		}
	}
}
