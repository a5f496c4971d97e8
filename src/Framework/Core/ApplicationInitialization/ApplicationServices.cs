using System;
using UnityEngine;

namespace Pelsara.Framework.Core.ApplicationInitialization
{
	/// <summary>
	/// Hands the engine's application messages on as events, for objects that are no
	/// MonoBehaviour. Instance makes its hidden object, kept across scenes, on first use.
	/// </summary>
	public class ApplicationServices : MonoBehaviour
	{
		private static ApplicationServices instance;

		public event Action OnApplicationQuitEvent;
		public event Action<bool> OnApplicationPauseEvent;

		public static ApplicationServices Instance
		{
			get
			{
				if( instance == null )
				{
					var servicesObject = new GameObject( "ApplicationServices" );
					DontDestroyOnLoad( servicesObject );
					instance = servicesObject.AddComponent<ApplicationServices>();
				}
				return instance;
			}
		}

		private void OnApplicationQuit()
		{
			if( OnApplicationQuitEvent != null )
			{
				OnApplicationQuitEvent();
			}
		}

		private void OnApplicationPause( bool paused )
		{
			if( OnApplicationPauseEvent != null )
			{
				OnApplicationPauseEvent( paused );
			}
		}
	}
}
