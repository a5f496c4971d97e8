using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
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
			// The game's own once-per-process statics, as a new process has them: the player type's own start (its static
			// constructor waits, in the locator of its time, for the services it loads through), then a fresh locator.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( LocalPlayer ).TypeHandle );
			typeof( ServiceLocator ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			typeof( GeneralServiceReporter ).GetField( "hasGloballyRegistered", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, false );
			typeof( Pelsara.Jalribex.TableVisuals.TableItemCategories ).GetField( "tableItemToCategory", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			// No player loaded and no one waiting for it; the load waits again for the services of this start.
			typeof( LocalPlayer ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			typeof( LocalPlayer ).GetField( "hasNotifiedWaitListeners", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, false );
			( (System.Collections.IList)typeof( LocalPlayer ).GetField( "callbacks", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null ) ).Clear();
			typeof( LocalPlayer ).WaitForDependencies( () => typeof( LocalPlayer ).GetMethod( "LoadOrCreateInstance", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, null ) );
			// The shop items' registries, one per item type, filled once a process by the backend inventory.
			foreach( System.Type type in typeof( Pelsara.Jalribex.Backend.Daltavik.Items.Item ).Assembly.GetTypes() )
				for( System.Type at = type.BaseType; at != null; at = at.BaseType )
					if( at.IsGenericType && !at.ContainsGenericParameters && at.GetGenericTypeDefinition() == typeof( Pelsara.Jalribex.Backend.Daltavik.Items.Item<,> ) )
						( (System.Collections.IDictionary)at.GetField( "items", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null ) ).Clear();
			Application.persistentDataPath = HostProcess.NewDataFolder();
			return Host.Scene.Boot( frames );
		}
	}
}
