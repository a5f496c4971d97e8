namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// Shorthand for a handle to the service registered under T.
	/// </summary>
	public static class Services
	{
		public static ServiceReference<T> Get<T>() where T : class
		{
			return new ServiceReference<T>();
		}
	}
}
