namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// A service that may be registered before it can be used. Waiters on the ready state are
	/// called once IsServiceReady reads true and the service reports it through
	/// ServiceLocator.ReportInstanceReady.
	/// </summary>
	public interface IAsyncService
	{
		bool IsServiceReady { get; }
	}
}
