using System;

namespace Host
{
	/// <summary>
	/// The start: does the engine's part. Builds what the main scene would hold and runs the frames.
	/// </summary>
	public static class Program
	{
		public static int Main( string[] args )
		{
			Console.WriteLine( "Jalribex host: starting" );
			return 0;
		}
	}
}
