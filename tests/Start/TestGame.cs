using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Jalribex.Tests.Start
{
	/// <summary>
	/// The program's start for a test, as a fresh app start on a new device: no objects or routines of an earlier
	/// test, a fresh locator, an empty save folder; then the host's boot (host/Scene.cs).
	/// </summary>
	public static class TestGame
	{
		public static Host.Scene Boot( int frames = 90 )
		{
			EngineLoop.Reset();
			typeof( ServiceLocator ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			Application.persistentDataPath = HostProcess.NewDataFolder();
			return Host.Scene.Boot( frames );
		}
	}
}
