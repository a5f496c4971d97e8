using System;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The start: does the engine's part. Boots the main scene (Scene.Boot), says what it did, then plays the
	/// screen and touch device: each line read from standard input is delivered as the device would (Device).
	/// With nothing to read (stdin empty or not a terminal with no lines), it boots, runs the frames and exits.
	/// Usage: dotnet run --project host [frames] (frames run at boot, 30 a second of game time; default 90).
	/// </summary>
	public static class Program
	{
		public static int Main( string[] args )
		{
			int frames = args.Length > 0 && int.TryParse( args[0], out var n ) ? n : 90;
			int errors = 0;
			Application.logMessageReceived += ( text, stack, type ) =>
			{
				if( type == LogType.Error || type == LogType.Exception ) { errors++; Console.WriteLine( "  [{0}] {1}", type, text ); }
			};

			Console.WriteLine( "Jalribex host: starting; save in {0}", Application.persistentDataPath );
			int saved = CountSavedKeys();
			Console.WriteLine( saved > 0 ? "Jalribex host: a save of {0} entries is there to load" : "Jalribex host: no save yet (a new player)", saved );
			// Unity seeds its random numbers anew at each start; JALRIBEX_SEED gives this start a seed, so a typed session meets
			// the same draws each time (which shelf spot holds which ingredient...).
			if( int.TryParse( Environment.GetEnvironmentVariable( "JALRIBEX_SEED" ), out int seed ) ) UnityEngine.Random.InitState( seed );
			var scene = Scene.Boot( frames );
			Console.WriteLine( "Jalribex host: ran {0} RuntimeInitializeOnLoadMethod methods and {1} frames ({2:F2} s of game time), {3} errors logged",
				scene.Initializers, Time.frameCount, Time.time, errors );
			Report( scene );

			var device = new Device( Console.Out );
			Console.WriteLine( "Jalribex host: reading lines (tap <path> | drag <path> <dx> <dy> | swipe <path> left|right|up|down | type <path> <text> | wait <seconds> | frames <n> | sleep <seconds> | show | quit)" );
			bool interactive = !Console.IsInputRedirected;
			while( true )
			{
				if( interactive ) Console.Write( "> " );
				string line = Console.ReadLine();
				if( line == null || !device.Execute( line ) ) break;
			}
			Application.Quit();
			Console.WriteLine( "Jalribex host: quit after {0} frames; {1} errors logged", Time.frameCount, errors );
			return 0;
		}

		static int CountSavedKeys()
		{
			string file = System.IO.Path.Combine( Application.persistentDataPath, "playerprefs.json" );
			return System.IO.File.Exists( file ) ? Newtonsoft.Json.Linq.JObject.Parse( System.IO.File.ReadAllText( file ) ).Count : 0;
		}

		static void Report( Scene scene )
		{
			Console.WriteLine( "Services:" );
			foreach( string service in Scene.ServiceTypes )
				Console.WriteLine( "  {0}: {1}", service.Substring( service.LastIndexOf( '.' ) + 1 ), Scene.ServiceState( service ) );
			if( scene.Missing.Count > 0 )
			{
				Console.WriteLine( "Scene parts left out (their classes are out of the build):" );
				foreach( string missing in scene.Missing ) Console.WriteLine( "  " + missing );
			}
			var state = Scene.GameState();
			if( state != null ) Console.WriteLine( "Game state: " + state );
			var tutorial = Scene.TutorialState();
			if( tutorial != null ) Console.WriteLine( "Tutorial: " + tutorial );
			new Device( Console.Out ).Execute( "show" );
		}
	}
}
