using System;
using System.Collections;
using System.Reflection;
using Jalribex.Tests.Start;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;

namespace Jalribex.Tests.Gameplay
{
	/// <summary>
	/// The booted game of a player past the tutorial: every step marked played by the TutorialSystem, the running first
	/// step ended, and the followers the tutorial leaves the player with (levels and cuisines unlocked by them).
	/// </summary>
	static class Kitchen
	{
		public static Host.Scene BootPastTutorial()
		{
			// The slot items' lists, filled once a process by the backend inventory's load (as their registries).
			foreach( Type type in typeof( Item ).Assembly.GetTypes() )
				if( typeof( Item ).IsAssignableFrom( type ) && !type.ContainsGenericParameters )
					foreach( FieldInfo field in type.GetFields( BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
						if( field.GetValue( null ) is IList list && !list.IsReadOnly ) list.Clear();
			// The game's events, which the earlier start's objects still listen to (a new process starts them empty).
			ResetEvents( typeof( Events ) );
			Host.Scene scene = TestGame.Boot();
			TutorialSystem tutorial = TutorialSystem.Instance;
			foreach( TutorialID id in TutorialID.Values ) tutorial.SetPlayedTutorial( id );
			TutorialID.Step1.Tutorial.Cancel();
			LocalPlayer.Instance.AddFollowers( 500 );
			EngineLoop.Frames( 3, Host.Scene.FrameTime );
			return scene;
		}

		/// <summary>Each event back to the empty handler it starts with (the first of its listeners).</summary>
		static void ResetEvents( Type events )
		{
			foreach( FieldInfo field in events.GetFields( BindingFlags.Static | BindingFlags.Public ) )
				if( field.GetValue( null ) is Delegate handlers ) field.SetValue( null, handlers.GetInvocationList()[0] );
			foreach( Type nested in events.GetNestedTypes() ) ResetEvents( nested );
		}

		public static Inventory Wallet { get { return ServiceLocator.Instance.GetService<SpilService>().Inventory; } }
	}
}
