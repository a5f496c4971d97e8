using UnityEngine;

namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// A MonoBehaviour service that becomes ready later: it calls ReportServiceReady when it is.
	/// </summary>
	public abstract class AsyncServiceBehaviour<T> : MonoBehaviour, IAsyncService where T : AsyncServiceBehaviour<T>
	{
		private bool isServiceReady;

		public bool IsServiceReady
		{
			get { return isServiceReady; }
		}

		/// <summary>
		/// Only the first call reports; later calls change nothing.
		/// </summary>
		protected void ReportServiceReady()
		{
			if( isServiceReady )
			{
				return;
			}

			isServiceReady = true;
			ServiceLocator.Instance.ReportInstanceReady<T>( (T)this );
		}
	}
}
