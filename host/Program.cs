using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The start: does the engine's part. Builds what the main scene would hold (Scene.Build), runs the
	/// [RuntimeInitializeOnLoadMethod] methods of the game, then runs the frames and says what happened.
	/// Usage: dotnet run --project host [frames] (30 frames a second of game time).
	/// </summary>
	public static class Program
	{
		public static int Main( string[] args )
		{
			int frames = args.Length > 0 && int.TryParse( args[0], out var n ) ? n : 90;
			const float frameTime = 1f / 30f;
			int errors = 0;
			Application.logMessageReceived += ( text, stack, type ) => { if( type == LogType.Error || type == LogType.Exception ) errors++; };

			Console.WriteLine( "Jalribex host: starting" );
			var scene = Scene.Build();
			int initializers = EngineLoop.RunRuntimeInitializeMethods( typeof( Pelsara.Localizations.CommaSeperatedValues.CSV ).Assembly );
			Console.WriteLine( "Jalribex host: ran {0} RuntimeInitializeOnLoadMethod methods", initializers );
			EngineLoop.Frames( frames, frameTime );

			Console.WriteLine( "Jalribex host: ran {0} frames, {1:F2} s of game time; {2} root objects, {3} components, {4} errors logged",
				Time.frameCount, Time.time, EngineLoop.SceneRoots().Count, scene.CountComponents(), errors );
			foreach( var root in EngineLoop.SceneRoots() )
				Console.WriteLine( "  {0}: {1}", root.name, string.Join( ", ", Array.ConvertAll( root.GetComponents<Component>(), c => c.GetType().Name ) ) );
			Application.Quit();
			return 0;
		}
	}
}
