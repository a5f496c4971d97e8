using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

namespace Jalribex.Tests.Start
{
	/// <summary>
	/// The program's start for a test, as a fresh app start on a new device: no objects or routines of an earlier
	/// test, a fresh locator, an empty save folder (or the given one, as the device's next start finds it); then the
	/// host's boot (host/Scene.cs).
	/// </summary>
	public static class TestGame
	{
		/// <summary>Typed lines, one a line, as the host reads them from standard input.</summary>
		internal static void Play( this Host.Device device, string lines )
		{
			foreach( string line in lines.Split( '\n' ) ) device.Execute( line );
		}

		public static Host.Scene Boot( int frames = 90, string dataFolder = null )
		{
			EngineLoop.Reset();
			// The game's own once-per-process statics, as a new process has them: the player type's own start (its static
			// constructor waits, in the locator of its time, for the services it loads through), then a fresh locator.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( LocalPlayer ).TypeHandle );
			typeof( ServiceLocator ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			// The game's own once-per-process flag: the first start's reporter registered the services.
			typeof( Pelsara.Jalribex.General.GeneralServiceReporter ).GetField( "hasGloballyRegistered", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, false );
			typeof( Pelsara.Jalribex.TableVisuals.TableItemCategories ).GetField( "tableItemToCategory", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			// The state machine the states and transitions find once a process, and the tutorial's on/off flag.
			typeof( Pelsara.Jalribex.StateMachine.Transition ).GetField( "defaultStateMachine", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			typeof( Pelsara.Jalribex.StateMachine.State ).GetField( "defaultStateMachine", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			typeof( Pelsara.Jalribex.Tutorial.TutorialSystem ).GetField( "isTutorialEnabled", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, false );
			// The recipe service the game's code finds once a process (a plain class: no engine reset ends it).
			typeof( Pelsara.Jalribex.Gameplay.Products.Recipes.RecipeService ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			// The game's static service handles, empty as a new process has them (a handle keeps a plain class's instance for good).
			foreach( System.Type type in typeof( LocalPlayer ).Assembly.GetTypes() )
				foreach( FieldInfo field in type.IsGenericTypeDefinition ? new FieldInfo[0] : type.GetFields( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					if( !field.IsInitOnly && field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof( ServiceReference<> ) )
						field.SetValue( null, System.Activator.CreateInstance( field.FieldType ) );
			// The shop items' registries, one per item type, filled once a process by the backend inventory.
			foreach( System.Type type in typeof( Pelsara.Jalribex.Backend.Daltavik.Items.Item ).Assembly.GetTypes() )
				for( System.Type at = type.BaseType; at != null; at = at.BaseType )
					if( at.IsGenericType && !at.ContainsGenericParameters && at.GetGenericTypeDefinition() == typeof( Pelsara.Jalribex.Backend.Daltavik.Items.Item<,> ) )
						( (System.Collections.IDictionary)at.GetField( "items", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null ) ).Clear();
			// And the lists some item types keep of their own items (the seats, the dish slots).
			foreach( System.Type type in typeof( Pelsara.Jalribex.Backend.Daltavik.Items.Item ).Assembly.GetTypes() )
				if( typeof( Pelsara.Jalribex.Backend.Daltavik.Items.Item ).IsAssignableFrom( type ) && !type.ContainsGenericParameters )
					foreach( FieldInfo field in type.GetFields( BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
						if( field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof( System.Collections.Generic.List<> ) && field.FieldType.GetGenericArguments()[0] == type )
							( (System.Collections.IList)field.GetValue( null ) ).Clear();
			// The enums' items, loaded again by the new start: the classes' caches of the earlier start's items are emptied.
			foreach( System.Type type in typeof( Pelsara.Framework.Enums.EnumItem ).Assembly.GetTypes() )
				foreach( FieldInfo field in type.IsGenericTypeDefinition ? new FieldInfo[0] : type.GetFields( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					System.Type[] held = field.FieldType.IsGenericType ? field.FieldType.GetGenericArguments() : new[] { field.FieldType };
					if( field.IsLiteral || typeof( System.Delegate ).IsAssignableFrom( field.FieldType ) || !System.Array.Exists( held, t => typeof( Pelsara.Framework.Enums.EnumItem ).IsAssignableFrom( t ) || typeof( Pelsara.Framework.Enums.EnumBase ).IsAssignableFrom( t ) ) ) continue;
					if( !field.IsInitOnly ) field.SetValue( null, null );
					else if( field.GetValue( null ) is System.Collections.IDictionary dictionary ) dictionary.Clear();
				}
			// The game's events, as a start makes them: each back to its first, empty handler, no listener of an earlier start.
			var events = new System.Collections.Generic.List<System.Type>( typeof( Pelsara.Jalribex.Events ).GetNestedTypes() );
			for( int i = 0; i < events.Count; i++ )
			{
				events.AddRange( events[i].GetNestedTypes() );
				foreach( FieldInfo field in events[i].GetFields( BindingFlags.Static | BindingFlags.Public ) )
					if( field.GetValue( null ) is System.Delegate handlers ) field.SetValue( null, handlers.GetInvocationList()[0] );
			}
			// The local player, loaded once a process by its static constructor (which waits for the new start's services).
			System.Type localPlayer = typeof( Pelsara.Jalribex.PlayerData.LocalPlayer );
			localPlayer.GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			localPlayer.GetField( "hasNotifiedWaitListeners", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, false );
			( (System.Collections.IList)localPlayer.GetField( "callbacks", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null ) ).Clear();
			Pelsara.Jalribex.General.DependsOnExtensions.WaitForDependencies( localPlayer, (System.Action)System.Delegate.CreateDelegate( typeof( System.Action ),
				localPlayer.GetMethod( "LoadOrCreateInstance", BindingFlags.Static | BindingFlags.NonPublic ) ) );
			Application.persistentDataPath = dataFolder ?? HostProcess.NewDataFolder();
			return Host.Scene.Boot( frames );
		}

		/// <summary>The start of a player past the tutorial, as TutorialSystem marks it (every step played, the running first step stopped).</summary>
		public static Host.Scene BootPastTutorial()
		{
			Host.Scene scene = Boot();
			foreach( Pelsara.Jalribex.Tutorial.TutorialID id in Pelsara.Jalribex.Tutorial.TutorialID.Values )
				Pelsara.Jalribex.Tutorial.TutorialSystem.Instance.SetPlayedTutorial( id );
			Pelsara.Jalribex.Tutorial.TutorialID.Step1.Tutorial.Cancel();
			// The intro card the stopped step had opened, closed as the step closes it.
			Pelsara.Framework.UserInterface.IWindow card = Pelsara.Framework.UserInterface.WindowID.Main.TutorialOutro.GetWindow();
			if( card != null && card.State == Pelsara.Framework.UserInterface.WindowState.Shown ) card.Close();
			// Back in the kitchen, as the game's screens return there.
			var windows = ServiceLocator.Instance.GetService<Pelsara.Framework.UserInterface.IWindowService>();
			if( windows.FocussedWindow == null ) windows.Open( Pelsara.Framework.UserInterface.WindowID.Main.Navigation );
			EngineLoop.Frames( 3, Host.Scene.FrameTime );
			return scene;
		}
	}
}
