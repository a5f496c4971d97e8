using System;
using System.Collections.Generic;
using System.Reflection;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

namespace Jalribex.Tests.Start
{
	/// <summary>
	/// The program's start for a test, as a fresh app start on a new device: no objects or routines of an earlier
	/// test, a fresh locator, local player and shop items, an empty save folder; then the host's boot (host/Scene.cs).
	/// </summary>
	public static class TestGame
	{
		public static Host.Scene Boot( int frames = 90 )
		{
			EngineLoop.Reset();
			typeof( ServiceLocator ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			Application.persistentDataPath = HostProcess.NewDataFolder();
			// The local player loads once per app start: its start (the static constructor's wait for its services) runs again.
			typeof( LocalPlayer ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			typeof( LocalPlayer ).GetField( "hasNotifiedWaitListeners", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, false );
			typeof( LocalPlayer ).GetField( "callbacks", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, new List<Action>() );
			var load = (Action)Delegate.CreateDelegate( typeof( Action ), typeof( LocalPlayer ).GetMethod( "LoadOrCreateInstance", BindingFlags.Static | BindingFlags.NonPublic ) );
			typeof( LocalPlayer ).GetMethod( "WaitForDependencies", BindingFlags.Static | BindingFlags.NonPublic ).Invoke( null, new object[] { load } );
			// So do the shop's items: each item class's static lists and registry start empty.
			foreach( Type type in typeof( Item ).Assembly.GetTypes() )
				for( Type item = type; item != null && typeof( Item ).IsAssignableFrom( item ) && !item.ContainsGenericParameters; item = item.BaseType )
					foreach( FieldInfo field in item.GetFields( BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
						if( !field.IsInitOnly && typeof( System.Collections.IEnumerable ).IsAssignableFrom( field.FieldType ) && field.FieldType != typeof( string ) )
							field.SetValue( null, Activator.CreateInstance( field.FieldType ) );
			return Host.Scene.Boot( frames );
		}
	}
}
