namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// The point a waiter waits for: the instance being registered, or it being registered and
	/// ready (an IAsyncService counts as ready once its IsServiceReady reads true).
	/// </summary>
	public enum ServiceInstanceState
	{
		Registered,
		Ready
	}
}
