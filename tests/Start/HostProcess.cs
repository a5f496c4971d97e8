using System;
using System.Diagnostics;
using System.IO;

namespace Jalribex.Tests.Start
{
	/// <summary>
	/// Runs the start as its own process (a fresh engine and fresh statics, as each app start has), with the save in
	/// the given folder and the given typed lines on standard input; returns what it printed.
	/// </summary>
	internal static class HostProcess
	{
		public static string Run( string dataFolder, string input )
		{
			// The host's assembly sits in the test output without its own runtimeconfig: it runs on the test project's.
			string host = typeof( Host.Program ).Assembly.Location;
			string runtimeConfig = Path.Combine( Path.GetDirectoryName( host ), typeof( HostProcess ).Assembly.GetName().Name + ".runtimeconfig.json" );
			var info = new ProcessStartInfo( "dotnet", "exec --runtimeconfig \"" + runtimeConfig + "\" \"" + host + "\"" )
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
				WorkingDirectory = Directory.GetCurrentDirectory(),
			};
			info.Environment["JALRIBEX_DATA"] = dataFolder;
			using( var process = Process.Start( info ) )
			{
				process.StandardInput.Write( input );
				process.StandardInput.Close();
				process.ErrorDataReceived += ( sender, e ) => { };
				process.BeginErrorReadLine();
				string output = process.StandardOutput.ReadToEnd();
				if( !process.WaitForExit( 120000 ) ) process.Kill();
				if( process.ExitCode != 0 ) throw new Exception( "the start exited with " + process.ExitCode + ":\n" + output );
				return output;
			}
		}

		public static string NewDataFolder()
		{
			string folder = Path.Combine( Path.GetTempPath(), "jalribex-start-" + Guid.NewGuid().ToString( "N" ) );
			Directory.CreateDirectory( folder );
			return folder;
		}
	}
}
